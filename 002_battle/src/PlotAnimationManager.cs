/*
 * Holds the editor's single timeline and a lookup from event id to event, created lazily through
 * Instance and shared by every caller. SaveTimeLine walks each anchor and its events into nested
 * Hashtables and ArrayLists and encodes them with MiniJSON. LoadTimeLine reverses this, replacing
 * the timeline and rebuilding the id lookup from the decoded data. GetMaxEventID scans the live
 * timeline for the next free id. The class also tracks objects that events create so they can be
 * hidden and forgotten, and it forwards test-slider settings to the UISliderForTest that the scene
 * initialiser assigns.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PlotAnimationManager {

    /// <summary>
    /// These are assigned from outside, in PlotAnimationSystemInit's Awake; members that use
    /// uiSliderForTest need that assignment to have happened.
    /// </summary>
    public Transform UIRoot;
    public Transform UITop;
    public UISliderForTest uiSliderForTest;

    private static PlotAnimationManager m_Instance;

    public PlotAnimationTimeLine timeLine = new PlotAnimationTimeLine();
    public bool isPlayMode = false;
    /// <summary>
    /// Lookup from event id to event; LoadTimeLine and AddToPlotEventDic fill it, and only
    /// LoadTimeLine clears it, at its start.
    /// </summary>
    private Dictionary<int, PlotEventInterface> dicPlotEvents = new Dictionary<int, PlotEventInterface>();//有些事件效果会留下 (除了Add Camera) ，
    private List<GameObject> listAddObjects = new List<GameObject>();                                       //所以需要后处理掉来进行清空复原

    /// <summary>
    /// Creates the shared instance on first access; it is a plain static object, not a
    /// MonoBehaviour, so it is not tied to any scene.
    /// </summary>
    public static PlotAnimationManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new PlotAnimationManager();
            }
            return m_Instance;
        }
    }


    public void AddCreatObject(GameObject obj)
    {
        listAddObjects.Add(obj);
    }

    /// <summary>
    /// Deactivates the tracked objects but keeps them in the list and does not destroy them; call
    /// it before ClearAllCreateObject, because clearing drops the only references this class holds.
    /// </summary>
    public void HideAllCreateObject()
    {
        for (int i = 0; i < listAddObjects.Count; ++i)
        {
            listAddObjects[i].SetActive(false);
        }
    }


    public void ClearAllCreateObject()
    {
        listAddObjects.Clear();
    }


    /// <summary>
    /// Returns one more than the largest event id across all anchors. For example, ids 3, 7 and 5
    /// give 8, and an empty timeline, or one whose ids are all 0 or below, gives 1.
    /// </summary>
    public int GetMaxEventID()
    {
        int id = 0;
        for (int i = 0; i < timeLine.listPlotEventAnchor.Count; ++i)
        {
            PlotEventAnchor ac = timeLine.listPlotEventAnchor[i];
            for (int ii = 0; ii < ac.listPlotEvents.Count ; ++ii)
            {
                if (ac .listPlotEvents[ii].GetPlotEventID() > id)
                {
                    id = ac.listPlotEvents[ii].GetPlotEventID();
                   
                }
            }
        }

        id++;

        return id;
    }
    
    /// <summary>
    /// Inserts or overwrites, so registering an id again replaces the earlier event.
    /// </summary>
    public void AddToPlotEventDic(int id,PlotEventInterface plotevent)
    {
        if (dicPlotEvents.ContainsKey(id))
        {
            dicPlotEvents[id] = plotevent;
        }
        else
        {
            dicPlotEvents.Add( id,plotevent);
        }
    }

    /// <summary>
    /// Returns null for an unknown id rather than throwing.
    /// </summary>
    public PlotEventInterface GetPlotEventByID(int id)
    {
        if (dicPlotEvents.ContainsKey(id))
        {
            return dicPlotEvents[id];
        }
        return null;
    }

    public void ShowSliderTest(bool show)
    {
        uiSliderForTest.gameObject.SetActive(show);
    }


    /// <summary>
    /// Resets the slider to 0 and replaces any earlier callback, so only one listener exists at a
    /// time; RemoveListenerUISliderForTest clears it.
    /// </summary>
    public void RegisterListenerUISliderForTest(Action<float> action,float totalTime)
    {
        uiSliderForTest.SliderTest.value = 0;
        uiSliderForTest.totalTime = totalTime;
        uiSliderForTest.actionSliderValueChange = action;
    }

    public void RemoveListenerUISliderForTest()
    {
        uiSliderForTest.actionSliderValueChange = null;
    }



    public void Init()
    {
      
    }



    /// <summary>
    /// Builds JSON holding totalTime and an anchors array; each anchor has progress, colorID and a
    /// plotEvents array whose entries carry name, id, plotEventType and the event's string data
    /// map. Numbers are written as strings with ToString, matching the float.Parse and int.Parse
    /// calls in LoadTimeLine.
    /// </summary>
    public string SaveTimeLine()
    {
        Hashtable hashTableTimeLine = new Hashtable();
        hashTableTimeLine.Add("totalTime", timeLine.totalTime.ToString());
        ArrayList listAnchorHashTable = new ArrayList();
        // The list goes into the table before it is filled; the table holds the reference, so
        // later Adds still appear in the encoded output, and the same holds for each anchor's
        // plotEvents list.
        hashTableTimeLine.Add("anchors", listAnchorHashTable);

        //PlotEventAnchor
      

        for (int i = 0; i < timeLine.listPlotEventAnchor.Count; ++i)
        {
            ArrayList listEventsHashTable = new ArrayList();
            PlotEventAnchor eachAnchor = timeLine.listPlotEventAnchor[i];
            //anchor 
            Hashtable htAnchor = new Hashtable();
            htAnchor.Add("progress", eachAnchor.anchorProgress.ToString());
            htAnchor.Add("plotEvents", listEventsHashTable);
            htAnchor.Add("colorID", eachAnchor.ColorID.ToString());

            listAnchorHashTable.Add(htAnchor);

            Debug.LogError("------------------->anchor "+ eachAnchor.anchorProgress);



            for (int ii = 0; ii < eachAnchor.listPlotEvents.Count; ++ii)
            {
                PlotEventInterface eachEvent = eachAnchor.listPlotEvents[ii];


                Debug.LogError("------------------->event  " + eachEvent.GetName());

                Dictionary<string, string> eventData = eachEvent.GetPlotEventData();

                //save each event hash table
                Hashtable evenHashTable = new Hashtable();
                evenHashTable.Add("name", eachEvent.GetName());
                evenHashTable.Add("id", eachEvent.GetPlotEventID().ToString());

                evenHashTable.Add("data", eventData);
                // The type is saved by its enum name, which LoadTimeLine compares with
                // PlotEventType names to choose the class to build.
                evenHashTable.Add("plotEventType", eachEvent.GetPlotEventType().ToString());

                listEventsHashTable.Add(evenHashTable);


                foreach(KeyValuePair<string,string> kp in eventData)
                {
                    Debug.LogError("kp.Key  "+kp.Key + "  kp.Value  "+kp.Value);
                }

                Debug.LogError("event<-------------------" + eachEvent.GetName());
            }

            Debug.LogError("anchor<-------------------  " + eachAnchor.anchorProgress);
        }




        string jsonStringTimeLine = PlotAnimation.MiniJSON.jsonEncode(hashTableTimeLine);

        return jsonStringTimeLine;
    }






    /// <summary>
    /// Replaces the current timeline instead of merging into it: the lookup is cleared and a new
    /// PlotAnimationTimeLine is created before parsing, so anything still holding the old timeline
    /// keeps the old data.
    /// </summary>
    public void LoadTimeLine(string jsonStr)
    {
        dicPlotEvents.Clear();//清空
        timeLine = new PlotAnimationTimeLine();
        //parse jsonStr to hash table



        Hashtable hashTableTimeLine = (Hashtable)PlotAnimation.MiniJSON.jsonDecode(jsonStr);

        //get total time
        float totalTime = float.Parse((string)hashTableTimeLine["totalTime"]);
        timeLine.totalTime = totalTime;

        

        //get anchor
        ArrayList listAnchorHashTable = (ArrayList)hashTableTimeLine["anchors"];

        for (int i = 0; i < listAnchorHashTable.Count; ++i)
        {
            Hashtable anchorhashtable = (Hashtable)listAnchorHashTable[i];
            PlotEventAnchor anchor = new PlotEventAnchor();
            // Anchors are appended in file order and are not re-sorted by progress here.
            anchor.anchorProgress = float.Parse((string)anchorhashtable["progress"]);
          
         
            ArrayList listEventHashtable = (ArrayList)anchorhashtable["plotEvents"];

            anchor.ColorID = int.Parse((string)anchorhashtable["colorID"]);

            for (int ii =0;ii<listEventHashtable.Count;++ii)
            {
                Hashtable eventhashtable = (Hashtable)listEventHashtable[ii];


                string plotEventTypeString = (string)eventhashtable["plotEventType"];// PlotEventType;
                string name = (string)eventhashtable["name"];

                int id =int.Parse((string)(eventhashtable["id"]));



                    PlotEventInterface plotEvent = null;



                Dictionary<string, string> dicData = new Dictionary<string, string>();
                Hashtable eventValueTable = (Hashtable)eventhashtable["data"];
                // Keys and values are converted with ToString, so the data map is again a
                // Dictionary of strings like the one GetPlotEventData supplied when saving.
                foreach(DictionaryEntry de in eventValueTable)
                {
                    dicData.Add(de.Key.ToString(),de.Value.ToString());
                }


                // Every event takes its anchor's progress as its time, so events sit at the
                // position of the anchor they were saved under.
                if (plotEventTypeString.Equals(PlotEventType.addActor.ToString()))
                {
                    plotEvent = new PlotEventAddActor(anchor.anchorProgress);
                }
                else if (plotEventTypeString.Equals(PlotEventType.addCamera.ToString()))
                {
                    plotEvent = new PlotEventAddCamera(anchor.anchorProgress);
                }
                else if (plotEventTypeString.Equals(PlotEventType.changeCamera.ToString()))
                {
                    plotEvent = new PlotEventChangeCamera(anchor.anchorProgress);
                }
                else if (plotEventTypeString.Equals(PlotEventType.changeMotion.ToString()))
                {
                    plotEvent = new PlotEventMotionChange(anchor.anchorProgress);
                }
                else if (plotEventTypeString.Equals(PlotEventType.delActor.ToString()))
                {
                    plotEvent = new PlotEventActorDelete(anchor.anchorProgress);
                }
                else if (plotEventTypeString.Equals(PlotEventType.empty.ToString()))
                {
                    plotEvent = new PlotEventEmpty(anchor.anchorProgress);
                }
                else if (plotEventTypeString.Equals(PlotEventType.hideShowObj.ToString()))
                {
                    plotEvent = new PlotEventHideShow(anchor.anchorProgress);
                }
                else if (plotEventTypeString.Equals(PlotEventType.addFX.ToString()))
                {
                    plotEvent = new PlotEventAddFX(anchor.anchorProgress);
                }
                else if(plotEventTypeString.Equals(PlotEventType.endPlotAnimation.ToString()))
                {
                    plotEvent = new PlotEventEndAnimation(anchor.anchorProgress);
                }


                plotEvent.SetName(name);
                plotEvent.SetPlotEventID(id);
                plotEvent.SetPlotEventData(dicData);

                anchor.listPlotEvents.Add(plotEvent);

                // Dictionary.Add throws on a repeated key, so ids must be unique across all
                // anchors in the JSON; GetMaxEventID keeps newly issued ids above the existing
                // ones.
                dicPlotEvents.Add(id,plotEvent);
            }

            timeLine.listPlotEventAnchor.Add(anchor);
        }


    }

    
	
}
