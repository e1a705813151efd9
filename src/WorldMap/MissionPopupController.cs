/*
 * A popup that adds BasicOpen after the base Open; Close only calls the base implementation.
 */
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
        }
    }
}
