// Stand-in for the web portal's sign-in object: it only holds the signed-in user name, a guest
// name unless the host sets one. No sign-in service is reached. Not the portal's real object.
using UnityEngine;

public class KongregateAPI : MonoBehaviour
{
    public string username = "Guest";
}
