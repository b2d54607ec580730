/*
 * Once frame time passes 10 seconds, reads an index file of '|'-separated "key,offset,length"
 * entries, looks up one key, and logs that byte range of the skill CSV decoded as UTF-8.
 */
using System.Collections.Generic;
using UnityEngine;
using LumenWorks.Framework.IO.Csv;
using System.IO;

public class TestScene : MonoBehaviour {
    private float delta;
    private Dictionary<string, KeyValuePair<int, int>> dicIndex = new Dictionary<string, KeyValuePair<int, int>>();
    private bool haveRead = false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        delta += Time.deltaTime;
        if(delta > 10 && !haveRead)
        {
            // The flag is set before the load, so the load is attempted only once even if it
            // throws.
            haveRead = true;
            TestCsvLoad();
        }
	}

    private void TestCsvLoad()
    {
        FileStream fs = File.Open(Application.dataPath + "/ConfigIndex/SkillCfg.index", FileMode.Open, FileAccess.Read, FileShare.None);
        StreamReader streamReader = new StreamReader(fs);
        string str = streamReader.ReadToEnd();
        foreach (string kv in str.Split('|'))
        {
            string[] arr = kv.Split(',');
            // Each entry needs three comma fields with integer second and third parts and a unique
            // key, or Parse or Add throws.
            dicIndex.Add(arr[0], new KeyValuePair<int, int>(int.Parse(arr[1]), int.Parse(arr[2])));
        }
        streamReader.Close();
        fs.Close();
        KeyValuePair<int, int> kvInfo = dicIndex["50002002_83"];
        string filePath = Application.dataPath + "/Config/skillCfg/SkillCfg.csv";
        FileStream csvStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
        // Key is a byte offset and Value a byte length: an entry "k,120,40" reads bytes 120
        // through 159.
        csvStream.Position = kvInfo.Key;
        BinaryReader br = new BinaryReader(csvStream);
        byte[] bte = new byte[kvInfo.Value];
        br.Read(bte, 0, kvInfo.Value);
        string row = System.Text.Encoding.UTF8.GetString(bte);
        Debug.LogError("str  " + row);

        br.Close();
        csvStream.Close();
    }
}
