/// <summary>
/// RequireComponent makes Unity ensure its object also has a CharacterController.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.CharacterController))]
public class Player : UnityEngine.MonoBehaviour
{
}
