/*
 * Stores a single fog option, whether the skybox is excluded from fog, as a serializable struct
 * owned by a post-processing model. Static factories each build a fresh Settings value, and the
 * virtual ApplyPreset methods copy one of those values into m_Settings. The property, the
 * GetSettings and SetSettings methods, ResetToDefaults and the ApplyPreset methods all read or
 * overwrite that one field, so whichever call runs last decides the state. No call order is
 * required, because every write replaces the whole struct. Because Settings is a value type,
 * readers always get a copy, and a change only takes effect once it is written back.
 */
using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Serializable lets Unity save m_Settings, including the nested struct, with whatever asset or
    /// component holds this model.
    /// </summary>
    [Serializable]
    public class FogModel : PostProcessingModel
    {
        /// <summary>
        /// A value type, so each getter result, factory result or assignment is a separate copy;
        /// editing a copy leaves m_Settings unchanged until it is passed back through a setter or
        /// the property.
        /// </summary>
        [Serializable]
        public struct Settings
        {
            /// <summary>
            /// defaultSettings sets this to true, while a bare new Settings() leaves it false, so a
            /// preset only excludes the skybox if its factory sets it explicitly.
            /// </summary>
            [Tooltip("Should the fog affect the skybox?")]
            public bool excludeSkybox;

            /// <summary>
            /// A new struct is built on every get, so callers can change the result without
            /// affecting other users; the field initializer and ResetToDefaults both read it, which
            /// keeps the two in step.
            /// </summary>
            public static Settings defaultSettings
            {
                get
                {
                    // new Settings() zero-initializes the struct, so excludeSkybox starts false
                    // here and must be turned on explicitly.
                    var settings = new Settings();
                    settings.excludeSkybox = true;
                    return settings;
                }
            }

            /// <summary>
            /// Each factory starts from a zeroed struct, so any factory that assigns false returns
            /// a value equal to default(Settings); CreateFogPresetOne is an example.
            /// </summary>
            public static Settings CreateFogPresetOne()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetTwo()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetThree()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetFour()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetFive()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetSix()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            /// <summary>
            /// This is the first factory that sets excludeSkybox to true; Eight and Nine do the
            /// same.
            /// </summary>
            public static Settings CreateFogPresetSeven()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetEight()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetNine()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetTen()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetEleven()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetTwelve()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetThirteen()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetFourteen()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetFifteen()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetSixteen()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetSeventeen()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            /// <summary>
            /// ApplyPresetThree goes through this factory, which is why that method leaves
            /// excludeSkybox true.
            /// </summary>
            public static Settings CreateFogPresetEighteen()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetNineteen()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetTwenty()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetTwentyOne()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetTwentyTwo()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetTwentyThree()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetTwentyFour()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetTwentyFive()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetTwentySix()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetTwentySeven()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }

            public static Settings CreateFogPresetTwentyEight()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetTwentyNine()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetThirty()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            public static Settings CreateFogPresetThirtyOne()
            {
                var settings = new Settings();
                settings.excludeSkybox = false;
                return settings;
            }

            /// <summary>
            /// Like defaultSettings, this sets excludeSkybox true, so the value it returns equals
            /// the default value.
            /// </summary>
            public static Settings CreateFogPresetThirtyTwo()
            {
                var settings = new Settings();
                settings.excludeSkybox = true;
                return settings;
            }
        }

        /// <summary>
        /// The only state in the class; the initializer seeds new instances, and Unity's serializer
        /// replaces it with saved data when an instance is loaded.
        /// </summary>
        [SerializeField]
        Settings m_Settings = Settings.defaultSettings;

        /// <summary>
        /// The getter returns a copy; to change excludeSkybox, read it, edit the copy, then assign
        /// it back here or through a setter.
        /// </summary>
        public Settings settings
        {
            get { return m_Settings; }
            set { m_Settings = value; }
        }

        /// <summary>
        /// Restores the same value the field initializer uses, discarding any earlier preset or
        /// setter change.
        /// </summary>
        public override void ResetToDefaults()
        {
            m_Settings = Settings.defaultSettings;
        }

        /// <summary>
        /// Returns the same copy as the settings getter; every GetSettings method in this class
        /// reads this one field and applies no transformation.
        /// </summary>
        public Settings GetSettingsOne()
        {
            return m_Settings;
        }

        /// <summary>
        /// Replaces the whole struct without validation, as every SetSettings method here does; a
        /// later preset, setter or reset overwrites it.
        /// </summary>
        public void SetSettingsOne(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// Virtual, so a subclass can choose a different preset; here CreateFogPresetNineteen gives
        /// excludeSkybox false.
        /// </summary>
        public virtual void ApplyPresetOne()
        {
            m_Settings = Settings.CreateFogPresetNineteen();
        }

        public virtual void ApplyPresetTwo()
        {
            m_Settings = Settings.CreateFogPresetTwentyFour();
        }

        /// <summary>
        /// CreateFogPresetEighteen sets excludeSkybox true, so among ApplyPresetOne to Four this is
        /// the only one that excludes the skybox.
        /// </summary>
        public virtual void ApplyPresetThree()
        {
            m_Settings = Settings.CreateFogPresetEighteen();
        }

        public virtual void ApplyPresetFour()
        {
            m_Settings = Settings.CreateFogPresetThirteen();
        }

        public Settings GetSettingsTwo()
        {
            return m_Settings;
        }

        public void SetSettingsTwo(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsThree()
        {
            return m_Settings;
        }

        public Settings GetSettingsFour()
        {
            return m_Settings;
        }

        public Settings GetSettingsFive()
        {
            return m_Settings;
        }

        public Settings GetSettingsSix()
        {
            return m_Settings;
        }

        public void SetSettingsThree(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsSeven()
        {
            return m_Settings;
        }

        public Settings GetSettingsEight()
        {
            return m_Settings;
        }

        public Settings GetSettingsNine()
        {
            return m_Settings;
        }

        public Settings GetSettingsTen()
        {
            return m_Settings;
        }

        public void SetSettingsFour(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsFive(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// Uses the same factory as ApplyPresetEight, so the two methods leave identical state.
        /// </summary>
        public virtual void ApplyPresetFive()
        {
            m_Settings = Settings.CreateFogPresetSixteen();
        }

        public Settings GetSettingsEleven()
        {
            return m_Settings;
        }

        public void SetSettingsSix(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsSeven(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// CreateFogPresetTwentySeven sets excludeSkybox true, the same result that
        /// ApplyPresetThree gives.
        /// </summary>
        public virtual void ApplyPresetSix()
        {
            m_Settings = Settings.CreateFogPresetTwentySeven();
        }

        public Settings GetSettingsTwelve()
        {
            return m_Settings;
        }

        /// <summary>
        /// CreateFogPresetSeventeen gives false, which matches ApplyPresetOne, Two, Four, Five and
        /// Eight.
        /// </summary>
        public virtual void ApplyPresetSeven()
        {
            m_Settings = Settings.CreateFogPresetSeventeen();
        }

        public virtual void ApplyPresetEight()
        {
            m_Settings = Settings.CreateFogPresetSixteen();
        }

        /// <summary>
        /// Assigns the given struct directly, so if several setters or presets run in sequence, the
        /// last one wins.
        /// </summary>
        public void SetSettingsEight(Settings value)
        {
            m_Settings = value;
        }
    }
}
