// Stand-in for a play-services sign-in plugin: sign-in is not rebuilt. Connecting answers at once
// with the message the plugin sends to its object once a player is connected.
using UnityEngine;

public class PlayServicesPlugin : MonoBehaviour
{
	public void ConnectToPlaySertivce() => gameObject.SendMessage("PlayerConnectd");
}
