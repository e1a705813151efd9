namespace Middle
{
    /// <summary>
    /// Hands the world map the figures that UserData computes.
    /// </summary>
    public class MiddleDelivery
    {
        public static MiddleDelivery Instance { get; } = new MiddleDelivery();

        public int GetStarCount()
        {
            return UserData.Instance.StarCount;
        }
    }
}
