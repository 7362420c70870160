// Stand-in for the lobby asset's bl_LobbyUI, only named as a field's type, and for the Inspector
// attribute Separator that draws a titled line between fields.
using UnityEngine;

public class bl_LobbyUI : MonoBehaviour { }

public class SeparatorAttribute : System.Attribute
{
    public SeparatorAttribute(string title) { }
}
