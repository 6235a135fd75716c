/*
 * Polls the network state every checkInterval seconds, starting 0.1 seconds after Start. It stores
 * 1 or 0 under the PlayerPrefs key "InternetConnection" for other code to read.
 */
using UnityEngine;

public class CheckInternetConnection : MonoBehaviour
{
	public NetworkReachability internetReachability;
	public int checkInterval = 3;

	public void Start ()
	{
	   // checkInterval is read only here, so changing it later does not alter the repeat rate.
	   InvokeRepeating("CheckInternet",0.1f,checkInterval);
	}
	
	public void CheckInternet ()
	{
		internetReachability = Application.internetReachability;
		Debug.Log("Network: "+ internetReachability);
		if (internetReachability == NetworkReachability.NotReachable){
			PlayerPrefs.SetInt("InternetConnection", 0);
		}
		else if (internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork){
			PlayerPrefs.SetInt("InternetConnection", 1);
		}
	}
}
