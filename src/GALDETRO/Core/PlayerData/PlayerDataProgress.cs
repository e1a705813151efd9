namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// One part of the saved data: loaded when made, written by SaveData.
    /// </summary>
    public class PlayerDataProgress<T> where T : PlayerDataProgressData, new()
    {
        public T Data { get; } = new T();

        public void SaveData()
        {
            Data.Save();
        }
    }
}
