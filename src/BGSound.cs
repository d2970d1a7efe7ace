/// <summary>
/// Keeps one background-sound object alive across scene loads. Awake reads the saved music setting
/// into the shared static field, then either destroys a second copy or registers this object as the
/// instance that GetInstance returns.
/// </summary>
[System.Serializable]
public class BGSound : UnityEngine.MonoBehaviour
{
    [System.NonSerialized()]
    public static object music;
    public static object GetInstance()
    {
        return instance;
    }
    public virtual void Awake()
    {
        // The saved music setting is kept; an unset one defaults to "True".
        music = UnityEngine.PlayerPrefs.GetString("isMusic");
        if ((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(music, null) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(music, string.Empty)))
        {
            UnityEngine.PlayerPrefs.SetString("isMusic", "True");
        }
        if ((!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(instance, null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(instance, this)))
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        else
        {
            instance = gameObject;
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
            // A sleep timeout of -1 keeps the device screen from dimming while the game runs.
            UnityEngine.Screen.sleepTimeout = -1;
        }
    }
    [System.NonSerialized()]
    private static object instance;
    private object isMusic;
}
