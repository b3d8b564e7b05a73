/*
 * Stores film-grain options (colored flag, intensity, size and luminance response) as one
 * serializable struct owned by a post-processing model. Static factories fill every field of a
 * fresh Settings value with fixed literals. The virtual ApplyPreset methods copy either one of
 * those values or defaultSettings into m_Settings, and several of them share the same source. The
 * property, the GetSettings and SetSettings methods, ResetToDefaults and the ApplyPreset methods
 * all act on that one field, so the last write wins. Readers always receive a copy of the struct,
 * so any edit must be written back to take effect.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class GrainModel : PostProcessingModel
    {
        /// <summary>
        /// A value type holding four independent fields; returning or assigning it copies all four,
        /// so a caller's edits never reach m_Settings implicitly.
        /// </summary>
        [Serializable]
        public struct Settings
        {
            /// <summary>
            /// defaultSettings turns this on, while a zeroed struct leaves it false.
            /// </summary>
            [Tooltip("Enable the use of colored grain.")]
            public bool colored;

            /// <summary>
            /// Range only bounds the Inspector slider to 0 to 1; it does not clamp values assigned
            /// from code.
            /// </summary>
            [Range(0f, 1f), Tooltip("Grain strength. Higher means more visible grain.")]
            public float intensity;

            /// <summary>
            /// The Inspector slider runs from 0.3 to 3, but a bare new Settings() leaves size at 0,
            /// so every factory and defaultSettings assign it explicitly.
            /// </summary>
            [Range(0.3f, 3f), Tooltip("Grain particle size.")]
            public float size;

            /// <summary>
            /// As with the other Range fields, the 0 to 1 bound applies only in the Inspector;
            /// defaultSettings uses 0.8.
            /// </summary>
            [Range(0f, 1f),
             Tooltip(
                 "Controls the noisiness response curve based on scene luminance. Lower values mean less noise in dark areas.")
            ]
            public float luminanceContribution;

            /// <summary>
            /// A fresh struct is built on every get; ApplyPresetThirteen, Sixteen and Eighteen use
            /// it too, so those three leave the same state as ResetToDefaults and a newly created
            /// model.
            /// </summary>
            public static Settings defaultSettings
            {
                get
                {
                    // new Settings() zeroes all four fields, so dropping any assignment below
                    // would leave colored false or a float at 0.
                    var settings = new Settings();
                    settings.colored = true;
                    settings.intensity = 0.5f;
                    settings.size = 1f;
                    settings.luminanceContribution = 0.8f;
                    return settings;
                }
            }

            /// <summary>
            /// Every factory assigns all four fields on a new struct, so nothing carries over from
            /// a previous preset; each result depends only on these literals.
            /// </summary>
            public static Settings CreateGrainPresetOne()
            {
                var settings = new Settings();
                settings.colored = false;
                settings.intensity = 1569f;
                settings.size = 874f;
                settings.luminanceContribution = 1840f;
                return settings;
            }

            public static Settings CreateGrainPresetTwo()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 1531f;
                settings.size = 511f;
                settings.luminanceContribution = 1172f;
                return settings;
            }

            public static Settings CreateGrainPresetThree()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 1238f;
                settings.size = 825f;
                settings.luminanceContribution = 409f;
                return settings;
            }

            public static Settings CreateGrainPresetFour()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 1091f;
                settings.size = 410f;
                settings.luminanceContribution = 56f;
                return settings;
            }

            /// <summary>
            /// ApplyPresetThree and ApplyPresetTwentyOne both copy this value; it is one of the
            /// factories that set colored to false.
            /// </summary>
            public static Settings CreateGrainPresetFive()
            {
                var settings = new Settings();
                settings.colored = false;
                settings.intensity = 889f;
                settings.size = 145f;
                settings.luminanceContribution = 1197f;
                return settings;
            }

            public static Settings CreateGrainPresetSix()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 1038f;
                settings.size = 1327f;
                settings.luminanceContribution = 251f;
                return settings;
            }

            public static Settings CreateGrainPresetSeven()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 1913f;
                settings.size = 1168f;
                settings.luminanceContribution = 240f;
                return settings;
            }

            /// <summary>
            /// This is the factory most often reused: ApplyPresetOne, Six, Nine and TwentyFour all
            /// copy it, so those four methods produce identical settings.
            /// </summary>
            public static Settings CreateGrainPresetEight()
            {
                var settings = new Settings();
                settings.colored = false;
                settings.intensity = 858f;
                settings.size = 626f;
                settings.luminanceContribution = 1229f;
                return settings;
            }

            public static Settings CreateGrainPresetNine()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 809f;
                settings.size = 1416f;
                settings.luminanceContribution = 1738f;
                return settings;
            }

            public static Settings CreateGrainPresetTen()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 1257f;
                settings.size = 1137f;
                settings.luminanceContribution = 1704f;
                return settings;
            }

            public static Settings CreateGrainPresetEleven()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 1327f;
                settings.size = 1331f;
                settings.luminanceContribution = 1967f;
                return settings;
            }

            public static Settings CreateGrainPresetTwelve()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 1120f;
                settings.size = 455f;
                settings.luminanceContribution = 77f;
                return settings;
            }

            public static Settings CreateGrainPresetThirteen()
            {
                var settings = new Settings();
                settings.colored = false;
                settings.intensity = 744f;
                settings.size = 1069f;
                settings.luminanceContribution = 1231f;
                return settings;
            }

            public static Settings CreateGrainPresetFourteen()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 1515f;
                settings.size = 1374f;
                settings.luminanceContribution = 1083f;
                return settings;
            }

            public static Settings CreateGrainPresetFifteen()
            {
                var settings = new Settings();
                settings.colored = false;
                settings.intensity = 695f;
                settings.size = 465f;
                settings.luminanceContribution = 1280f;
                return settings;
            }

            /// <summary>
            /// ApplyPresetFive, Eight and Ten all use this factory and so end in the same state.
            /// </summary>
            public static Settings CreateGrainPresetSixteen()
            {
                var settings = new Settings();
                settings.colored = true;
                settings.intensity = 791f;
                settings.size = 1857f;
                settings.luminanceContribution = 1848f;
                return settings;
            }
        }

        /// <summary>
        /// The only state in the class; the initializer seeds new instances, and Unity's serializer
        /// replaces it with saved values when an instance is loaded.
        /// </summary>
        [SerializeField]
        Settings m_Settings = Settings.defaultSettings;

        /// <summary>
        /// The getter returns a copy, so setting a field on the result, for example intensity, has
        /// no effect until the edited struct is assigned back.
        /// </summary>
        public Settings settings
        {
            get { return m_Settings; }
            set { m_Settings = value; }
        }

        /// <summary>
        /// Restores the same four values the field initializer uses, discarding any preset or
        /// setter change.
        /// </summary>
        public override void ResetToDefaults()
        {
            m_Settings = Settings.defaultSettings;
        }

        /// <summary>
        /// Returns a copy of m_Settings; every GetSettings method in this class does exactly this,
        /// with no transformation.
        /// </summary>
        public Settings GetSettingsOne()
        {
            return m_Settings;
        }

        /// <summary>
        /// Virtual, so a subclass can choose a different preset. Worked example:
        /// CreateGrainPresetEight sets colored false, intensity 858, size 626 and
        /// luminanceContribution 1229, and those four values replace the current ones.
        /// </summary>
        public virtual void ApplyPresetOne()
        {
            m_Settings = Settings.CreateGrainPresetEight();
        }

        public Settings GetSettingsTwo()
        {
            return m_Settings;
        }

        public Settings GetSettingsThree()
        {
            return m_Settings;
        }

        /// <summary>
        /// Replaces all four fields at once with no clamping or validation, as every SetSettings
        /// method here does.
        /// </summary>
        public void SetSettingsOne(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// Uses the same factory as ApplyPresetTwentySeven, so the two methods give identical
        /// results.
        /// </summary>
        public virtual void ApplyPresetTwo()
        {
            m_Settings = Settings.CreateGrainPresetEleven();
        }

        public Settings GetSettingsFour()
        {
            return m_Settings;
        }

        public virtual void ApplyPresetThree()
        {
            m_Settings = Settings.CreateGrainPresetFive();
        }

        public Settings GetSettingsFive()
        {
            return m_Settings;
        }

        /// <summary>
        /// CreateGrainPresetSeven is also the source for ApplyPresetTwelve.
        /// </summary>
        public virtual void ApplyPresetFour()
        {
            m_Settings = Settings.CreateGrainPresetSeven();
        }

        public void SetSettingsTwo(Settings value)
        {
            m_Settings = value;
        }

        public virtual void ApplyPresetFive()
        {
            m_Settings = Settings.CreateGrainPresetSixteen();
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

        public virtual void ApplyPresetSix()
        {
            m_Settings = Settings.CreateGrainPresetEight();
        }

        public Settings GetSettingsNine()
        {
            return m_Settings;
        }

        public void SetSettingsFour(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsTen()
        {
            return m_Settings;
        }

        public void SetSettingsFive(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsEleven()
        {
            return m_Settings;
        }

        public Settings GetSettingsTwelve()
        {
            return m_Settings;
        }

        public Settings GetSettingsThirteen()
        {
            return m_Settings;
        }

        /// <summary>
        /// CreateGrainPresetThirteen also feeds ApplyPresetTwentyTwo and ApplyPresetTwentyThree; it
        /// sets colored false.
        /// </summary>
        public virtual void ApplyPresetSeven()
        {
            m_Settings = Settings.CreateGrainPresetThirteen();
        }

        public void SetSettingsSix(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsSeven(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsEight(Settings value)
        {
            m_Settings = value;
        }

        public virtual void ApplyPresetEight()
        {
            m_Settings = Settings.CreateGrainPresetSixteen();
        }

        public virtual void ApplyPresetNine()
        {
            m_Settings = Settings.CreateGrainPresetEight();
        }

        public virtual void ApplyPresetTen()
        {
            m_Settings = Settings.CreateGrainPresetSixteen();
        }

        public virtual void ApplyPresetEleven()
        {
            m_Settings = Settings.CreateGrainPresetThree();
        }

        public virtual void ApplyPresetTwelve()
        {
            m_Settings = Settings.CreateGrainPresetSeven();
        }

        public void SetSettingsNine(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// Uses the defaults rather than a factory, so the result matches ResetToDefaults: colored
        /// true, intensity 0.5, size 1, luminanceContribution 0.8.
        /// </summary>
        public virtual void ApplyPresetThirteen()
        {
            m_Settings = Settings.defaultSettings;
        }

        public void SetSettingsTen(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsFourteen()
        {
            return m_Settings;
        }

        public void SetSettingsEleven(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsFifteen()
        {
            return m_Settings;
        }

        public void SetSettingsTwelve(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsSixteen()
        {
            return m_Settings;
        }

        /// <summary>
        /// CreateGrainPresetThree is shared with ApplyPresetEleven and ApplyPresetTwenty.
        /// </summary>
        public virtual void ApplyPresetFourteen()
        {
            m_Settings = Settings.CreateGrainPresetThree();
        }

        /// <summary>
        /// Uses the same source as ApplyPresetTwentyNine.
        /// </summary>
        public virtual void ApplyPresetFifteen()
        {
            m_Settings = Settings.CreateGrainPresetNine();
        }

        public virtual void ApplyPresetSixteen()
        {
            m_Settings = Settings.defaultSettings;
        }

        /// <summary>
        /// CreateGrainPresetFifteen is also used by ApplyPresetTwentyEight; it sets colored false.
        /// </summary>
        public virtual void ApplyPresetSeventeen()
        {
            m_Settings = Settings.CreateGrainPresetFifteen();
        }

        public virtual void ApplyPresetEighteen()
        {
            m_Settings = Settings.defaultSettings;
        }

        public void SetSettingsThirteen(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsFourteen(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsFifteen(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsSeventeen()
        {
            return m_Settings;
        }

        /// <summary>
        /// Shares CreateGrainPresetFour with ApplyPresetTwentyFive; colored stays true.
        /// </summary>
        public virtual void ApplyPresetNineteen()
        {
            m_Settings = Settings.CreateGrainPresetFour();
        }

        public void SetSettingsSixteen(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsEighteen()
        {
            return m_Settings;
        }

        public void SetSettingsSeventeen(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsEighteen(Settings value)
        {
            m_Settings = value;
        }

        public virtual void ApplyPresetTwenty()
        {
            m_Settings = Settings.CreateGrainPresetThree();
        }

        public void SetSettingsNineteen(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsNineteen()
        {
            return m_Settings;
        }

        public virtual void ApplyPresetTwentyOne()
        {
            m_Settings = Settings.CreateGrainPresetFive();
        }

        public virtual void ApplyPresetTwentyTwo()
        {
            m_Settings = Settings.CreateGrainPresetThirteen();
        }

        public virtual void ApplyPresetTwentyThree()
        {
            m_Settings = Settings.CreateGrainPresetThirteen();
        }

        public virtual void ApplyPresetTwentyFour()
        {
            m_Settings = Settings.CreateGrainPresetEight();
        }

        public void SetSettingsTwenty(Settings value)
        {
            m_Settings = value;
        }

        public virtual void ApplyPresetTwentyFive()
        {
            m_Settings = Settings.CreateGrainPresetFour();
        }

        public void SetSettingsTwentyOne(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsTwenty()
        {
            return m_Settings;
        }

        public void SetSettingsTwentyTwo(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// CreateGrainPresetSix is copied only by this method in the shown class.
        /// </summary>
        public virtual void ApplyPresetTwentySix()
        {
            m_Settings = Settings.CreateGrainPresetSix();
        }

        public Settings GetSettingsTwentyOne()
        {
            return m_Settings;
        }

        public virtual void ApplyPresetTwentySeven()
        {
            m_Settings = Settings.CreateGrainPresetEleven();
        }

        public virtual void ApplyPresetTwentyEight()
        {
            m_Settings = Settings.CreateGrainPresetFifteen();
        }

        public virtual void ApplyPresetTwentyNine()
        {
            m_Settings = Settings.CreateGrainPresetNine();
        }

        public void SetSettingsTwentyThree(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsTwentyFour(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// CreateGrainPresetFourteen is copied only by this method in the shown class.
        /// </summary>
        public virtual void ApplyPresetThirty()
        {
            m_Settings = Settings.CreateGrainPresetFourteen();
        }

        public Settings GetSettingsTwentyTwo()
        {
            return m_Settings;
        }

        /// <summary>
        /// Assigns the given struct directly; a later preset, reset or setter call replaces it
        /// entirely.
        /// </summary>
        public void SetSettingsTwentyFive(Settings value)
        {
            m_Settings = value;
        }
    }
}
