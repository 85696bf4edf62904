/*
 * On start, saves a fixed int array with ES3 under a key built from an enum name, logs a
 * key-existence check, then loads the array back and logs each element.
 */
using UnityEngine;
using UnityEngine.UI;

public enum keyType
{
    key0 = -1,
    key1 = 1,
    key2 = 2,
    key3 = 5,
}

public class ScrMysaveData : MonoBehaviour
{
    static int[] DataTrSpotSurplus_____ = new int[]
    {
        1,222,3,114
    };
     // Start is called before the first frame update
    void Start()
    {
        // ToString on the enum gives its name "key1", not its value 1.
        ES3.Save(keyType.key1.ToString(), DataTrSpotSurplus_____);
        if (ES3.KeyExists("DataTrSpotSurplus_____"))
        {
            Debug.Log("空！！！！DataTrSpotSurplus_____");
        }
        else
        {
            Debug.Log("没有空");
        }
        int[] ls_jie = ES3.Load<int[]>(keyType.key1.ToString());
        for (int i = 0; i < ls_jie.Length; i++)
        {
            Debug.Log("ls_jie[" + i + "] = " + ls_jie[i]);
        }
    }
}
