/// <summary>
/// Progress a bar can show: current of max, and their ratio.
/// </summary>
public interface IBarValue
{
    float current();

    float max();

    float percentage();
}
