namespace WorldMap
{
    public class MissionPopupController : NGUIPopupController
    {
        public override void Open()
        {
            base.Open();
            BasicOpen();
        }

        public override void Close()
        {
            base.Close();
            // Close also calls BasicOpen, the same as Open does.
            BasicOpen();
        }
    }
}
