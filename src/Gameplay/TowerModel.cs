namespace Gameplay
{
    /// <summary>
    /// A tower built in a battle. The battle itself is not in this code.
    /// </summary>
    public class TowerModel
    {
    }
}
