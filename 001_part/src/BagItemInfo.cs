/// <summary>
/// What a bag, chest or toolbar cell shows: index is the slot in its container.
/// </summary>
public class BagItemInfo
{
    public string logoName;
    public int index;
    public int num;
    public int id;
    public int durability;

    public BagItemInfo(string name, string logoName, int index, int num, int id, int durability)
    {
        this.logoName = logoName;
        this.index = index;
        this.num = num;
        this.id = id;
        this.durability = durability;
    }
}
