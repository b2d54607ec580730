using UnityEngine;

/// <summary>
/// Puts an actor into the scene the first time the timeline reaches this event: the main role's
/// model, a model by actor ID, or a prefab by path, wrapped in an empty object placed as the add
/// actor panel recorded it. Clearing removes it again.
/// </summary>
public class PlotEventAddActor : PlotEventBase
{
    public PlotEventAddActor(float progress) : base(progress)
    {
    }
    public override void OnAdd()
    {

    }
    public override string GetDes()
    {
        if (string.IsNullOrEmpty(GetName()))
        {
            return "ID: " + plotEventID + " 添加角色事件，请进一步编辑";
        }
        return "ID: " + plotEventID + " 添加角色 " + GetName();
    }
    public override PlotEventType GetPlotEventType()
    {
        return PlotEventType.addActor;
    }
    public override void OnExcute(float mainProgress)
    {
        if (plotEventState == PlotEventState.BeforeRun)
        {
            if (plotEventData == null)
            {
                plotEventState = PlotEventState.Finished;
                return;
            }
            // Same source order as the add actor panel: occupation, then actor ID, then path.
            GameObject model = null;
            if (plotEventData["occupation"].Equals("1"))
            {
                model = battle.UnitModelLoader.Instance.CreateModelFromPool(NSGameData.GameData.MainRole.ModelID);
            }
            else if (plotEventData["actorID"].Length > 0)
            {
                model = battle.UnitModelLoader.Instance.CreateModelFromPool(plotEventData["actorID"]);
            }
            else if (!string.IsNullOrEmpty(plotEventData["pathActor"]))
            {
                model = AssetManager.Instance.LoadRes(plotEventData["pathActor"], typeof(GameObject)) as GameObject;
            }
            if (model == null)
            {
                plotEventState = PlotEventState.Finished;
                return;
            }
            // The recorded placement belongs to the wrapper, as in the panel.
            GameObject actor = new GameObject(model.name);
            model.transform.parent = actor.transform;
            actor.transform.position = new Vector3(float.Parse(plotEventData["posX"]), float.Parse(plotEventData["posY"]), float.Parse(plotEventData["posZ"]));
            actor.transform.rotation = Quaternion.Euler(new Vector3(float.Parse(plotEventData["rotationX"]), float.Parse(plotEventData["rotationY"]), float.Parse(plotEventData["rotationZ"])));

            string pathController = plotEventData["pathController"];
            if (!string.IsNullOrEmpty(pathController))
            {
                RuntimeAnimatorController controller = AssetManager.Instance.LoadRes(pathController, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
                if (controller != null && actor.GetComponentInChildren<AnimationControl>() == null)
                {
                    Animator animator = actor.GetComponentInChildren<Animator>();
                    if (animator != null)
                    {
                        animator.gameObject.AddComponent<AnimationControl>();
                        animator.runtimeAnimatorController = controller;
                    }
                }
            }
            PlotAnimationManager.Instance.AddCreatObject(actor);
            SetEventTransform(actor.transform);
            plotEventState = PlotEventState.Finished;
        }
    }
    public override void OnClear(float progress)
    {
        base.OnClear(progress);
        if (GetEventTransform() != null)
        {
            GameObject.Destroy(GetEventTransform().gameObject);
        }
        SetEventTransform(null);
        plotEventState = PlotEventState.BeforeRun;
    }
}
