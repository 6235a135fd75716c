using UnityEngine;

public class Lep_StageUnlocker : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }



    // Update is called once per frame
    void Update()
    {
    }
}
