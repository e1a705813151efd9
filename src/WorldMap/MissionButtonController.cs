/*
 * A button that runs the base click behaviour and then opens the mission popup held by the UI
 * root.
 */
namespace WorldMap
{
    public class MissionButtonController : ButtonController
    {
        public override void OnClick()
        {
            base.OnClick();

            UIRootController.Instance.missionPopupController.Open();
        }
    }
}
