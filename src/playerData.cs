
/// <summary>
/// Record of a car's base stats keyed by OrderID: HP, speed, controllability and acceleration.
/// </summary>
public class PlayerData
{
    public int OrderID { set; get; }
    public int Hp { set; get; }
    public float Speed { set; get; }
    public float Controllability { set; get; }
    public float Accelerated { set; get; }
}
