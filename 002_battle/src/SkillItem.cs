/*
 * Immutable record of one skill owned by a hero: its identifiers, level, order and damage values.
 * Only the listener list can be replaced after construction. SkillItemHolder builds these objects
 * from sync data and groups them by OwnerId.
 */
using System.Collections.Generic;
public class SkillItem
{
    // progrom data
    private string id;
    private string ownerId;//英雄Id
    private string skillId;
    private int level;
    private int order;

    // neicun data
    private float skillRate;
    private int extraDamage;
    private int skillDamage;

    /// <summary>
    /// May be null, because the constructor defaults it to null and its setter accepts any value.
    /// </summary>
    private List<string> skillListeners;

    public SkillItem()
    {

    }

    /// <summary>
    /// Copies each argument into its field. skillListeners is stored as the reference passed in.
    /// </summary>
    public SkillItem(
        string id, 
        string ownerId, 
        string skillId, 
        int level,
        int order,
        float skillRate,
        int extraDamage,
        int skillDamage,
        List<string> skillListeners = null)
    {
        this.id = id;
        this.ownerId = ownerId;
        this.skillId = skillId;
        this.level = level;
        this.order = order;
        this.skillRate = skillRate;
        this.extraDamage = extraDamage;
        this.skillDamage = skillDamage;
        this.skillListeners = skillListeners;
    }

    public override string ToString()
    {
        // Starts with a newline so that several items print on separate lines. ownerId and the
        // listener list are left out.
        return string.Format("\nid = {0}, skillId = {1}, level = {2}, order = {3}, skillRate = {4}, extraDamage = {5}, skillDamage = {6}"
            , this.id, this.skillId, this.level, this.order, this.skillRate, this.extraDamage, this.skillDamage);
    }

    public string Id
    {
        get { return this.id; }
    }

    public string OwnerId
    {
        get { return this.ownerId; }
    }

    public string SkillId
    {
        get { return this.skillId; }
    }

    public int Level
    {
        get { return this.level; }
    }

    public int Order
    {
        get { return this.order; }
    }

    public float SkillRate
    {
        get { return this.skillRate; }
    }

    public int ExtraDamage
    {
        get { return this.extraDamage; }
    }

    public int SkillDamage
    {
        get { return this.skillDamage; }
    }

    public List<string> SkillListeners
    {
        get { return this.skillListeners; }
        set { this.skillListeners = value; }
    }
}
