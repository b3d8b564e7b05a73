/*
 * Makes sure a SupportLogging component lives on a GameObject that survives scene loads, and
 * passes this component's LogTrafficStats setting to it. Start and every EnsureLoggerHost method
 * follow one pattern. Each looks up an active object by name with GameObject.Find, and only when
 * nothing is found creates a new root object, marks it DontDestroyOnLoad and adds the component.
 * Start uses the same name for the lookup and the new object, while each EnsureLoggerHost method
 * pairs a lookup name with a different creation name.
 */
using UnityEngine;

public class SupportLogger : MonoBehaviour
{
    /// <summary>
    /// Copied into a new SupportLogging component only when one is created, so later changes do not
    /// reach an existing host.
    /// </summary>
    public bool LogTrafficStats = true;

    /// <summary>
    /// Unity calls Start once before this component's first frame update. Because the created
    /// object carries the lookup name, a later SupportLogger finds it and adds nothing.
    /// </summary>
    public void Start()
    {
        // Find returns null when no active object has this name, so an inactive object with this
        // name does not prevent creation.
        GameObject obj = GameObject.Find("PunSupportLogger");
        if (obj == null)
        {
            obj = new GameObject("PunSupportLogger");
            // A newly constructed GameObject is a scene root, which DontDestroyOnLoad requires, so
            // the host persists across scene loads independently of this object.
            GameObject.DontDestroyOnLoad(obj);

            // AddComponent returns the attached instance, so the setting can be copied straight
            // onto it.
            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// Not a Unity message: it runs only when other code calls it, and it returns nothing, so
    /// callers cannot tell whether an object was created.
    /// </summary>
    public void EnsureLoggerHost6()
    {
        GameObject obj = GameObject.Find(" scene view IDs from last level.");
        if (obj == null)
        {
            obj = new GameObject("Italic");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// Creation depends only on whether an active object with the searched name exists at the time
    /// of the call.
    /// </summary>
    public void EnsureLoggerHost5()
    {
        GameObject obj = GameObject.Find("Gas Man");
        if (obj == null)
        {
            obj = new GameObject("Poppy Coffee");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// When the lookup succeeds, the found object is left untouched: no component is added and no
    /// setting is copied.
    /// </summary>
    public void EnsureLoggerHost4()
    {
        GameObject obj = GameObject.Find("Device model");
        if (obj == null)
        {
            obj = new GameObject("Mad Jack");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// The created name plays no part in the lookup, so it does not prevent creation on a later
    /// call.
    /// </summary>
    public void EnsureLoggerHost1()
    {
        GameObject obj = GameObject.Find("Atomic");
        if (obj == null)
        {
            obj = new GameObject("Map");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// The component is added after DontDestroyOnLoad, so it lands on an object already marked to
    /// persist.
    /// </summary>
    public void EnsureLoggerHost11()
    {
        GameObject obj = GameObject.Find("\\u");
        if (obj == null)
        {
            obj = new GameObject("d2");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// Copies the LogTrafficStats value held at the moment of this call, not the value it had when
    /// Start ran.
    /// </summary>
    public void EnsureLoggerHost12()
    {
        GameObject obj = GameObject.Find("Monster Kill");
        if (obj == null)
        {
            obj = new GameObject("Bowler");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// A match on any active object stops creation, whatever components that object has.
    /// </summary>
    public void EnsureLoggerHost20()
    {
        GameObject obj = GameObject.Find("MarshalKing");
        if (obj == null)
        {
            obj = new GameObject("value");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    public void EnsureLoggerHost13()
    {
        GameObject obj = GameObject.Find("\\r");
        if (obj == null)
        {
            obj = new GameObject("NetworkDiscovery StartAsClient - addHost failed");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// Like the Find, constructor and AddComponent calls it makes, this must run on Unity's main
    /// thread.
    /// </summary>
    public void EnsureLoggerHost14()
    {
        GameObject obj = GameObject.Find("Unlocked");
        if (obj == null)
        {
            obj = new GameObject("Yellow");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// Find compares the whole string as written, including its trailing newline character.
    /// </summary>
    public void EnsureLoggerHost15()
    {
        GameObject obj = GameObject.Find("Remind after:{0} days\n");
        if (obj == null)
        {
            obj = new GameObject("true");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// No reference to the new host is kept; it can be reached later only through a lookup by its
    /// created name.
    /// </summary>
    public void EnsureLoggerHost25()
    {
        GameObject obj = GameObject.Find("' got destroyed by engine. This is OK when loading levels. Otherwise use: PhotonNetwork.Destroy().");
        if (obj == null)
        {
            obj = new GameObject("Earl of Arms");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// An empty result from Find is the only trigger, and the method has no other condition or
    /// early exit.
    /// </summary>
    public void EnsureLoggerHost8()
    {
        GameObject obj = GameObject.Find("_History1LumaTex");
        if (obj == null)
        {
            obj = new GameObject("_ExposureCompensation");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// Once an active object named Mouse X exists, further calls do nothing.
    /// </summary>
    public void EnsureLoggerHost18()
    {
        GameObject obj = GameObject.Find("Mouse X");
        if (obj == null)
        {
            obj = new GameObject("OnAwakeRPC");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// A host created here is no longer removed by scene changes, so it stays until it is destroyed
    /// explicitly.
    /// </summary>
    public void EnsureLoggerHost7()
    {
        GameObject obj = GameObject.Find("Received event Leave for unknown player ID: {0}");
        if (obj == null)
        {
            obj = new GameObject("score");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// At creation the new object holds only its default Transform and the added SupportLogging
    /// component.
    /// </summary>
    public void EnsureLoggerHost2()
    {
        GameObject obj = GameObject.Find("_TaaParams");
        if (obj == null)
        {
            obj = new GameObject("LexusGTXXX");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// The only input from this component is its LogTrafficStats field; no other instance is read
    /// or changed.
    /// </summary>
    public void EnsureLoggerHost9()
    {
        GameObject obj = GameObject.Find("CmdPlayerProps");
        if (obj == null)
        {
            obj = new GameObject("R");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// The component must be added before LogTrafficStats can be set, because that field lives on
    /// the new instance.
    /// </summary>
    public void EnsureLoggerHost19()
    {
        GameObject obj = GameObject.Find("Image");
        if (obj == null)
        {
            obj = new GameObject(", VRAM: ");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// If several active objects share the searched name, Find returns one of them and the outcome
    /// is the same: nothing is created.
    /// </summary>
    public void EnsureLoggerHost21()
    {
        GameObject obj = GameObject.Find("Days Until Prompt:{0}\n");
        if (obj == null)
        {
            obj = new GameObject("<color=#");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    public void EnsureLoggerHost23()
    {
        GameObject obj = GameObject.Find("Alley Frog");
        if (obj == null)
        {
            obj = new GameObject("PhotonView with ID ");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// The long creation string becomes the object name verbatim, and its placeholders are never
    /// formatted.
    /// </summary>
    public void EnsureLoggerHost17()
    {
        GameObject obj = GameObject.Find("RPC_SetBombOwner");
        if (obj == null)
        {
            obj = new GameObject("PhotonView ID duplicate found: {0}. New: {1} old: {2}. Maybe one wasn't destroyed on scene load?! Check for 'DontDestroyOnLoad'. Destroying old entry, adding new.");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// Find needs an exact name match, so an object whose name merely starts with ENC- does not
    /// stop creation.
    /// </summary>
    public void EnsureLoggerHost16()
    {
        GameObject obj = GameObject.Find("ENC-");
        if (obj == null)
        {
            obj = new GameObject("TutorialBody");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// An object named Scene is enough to skip creation even if it holds no SupportLogging
    /// component.
    /// </summary>
    public void EnsureLoggerHost22()
    {
        GameObject obj = GameObject.Find("Scene");
        if (obj == null)
        {
            obj = new GameObject("_Vignette_Settings");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// If this SupportLogger is destroyed later, the created host remains, since it is not parented
    /// to this object.
    /// </summary>
    public void EnsureLoggerHost24()
    {
        GameObject obj = GameObject.Find("_Params");
        if (obj == null)
        {
            obj = new GameObject(" MS]");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    public void EnsureLoggerHost10()
    {
        GameObject obj = GameObject.Find("Link Title");
        if (obj == null)
        {
            obj = new GameObject("FOG_EXP");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }

    /// <summary>
    /// The persistent host's SupportLogging component stays across levels until the host is
    /// destroyed.
    /// </summary>
    public void EnsureLoggerHost3()
    {
        GameObject obj = GameObject.Find("Keko Rider");
        if (obj == null)
        {
            obj = new GameObject("Pink Hopper");
            GameObject.DontDestroyOnLoad(obj);

            SupportLogging log = obj.AddComponent<SupportLogging>();
            log.LogTrafficStats = this.LogTrafficStats;
        }


    }
}
