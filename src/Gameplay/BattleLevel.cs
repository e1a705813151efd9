/*
 * Kind of battle, stored in GameData.BattleLevel; Normal is its only value.
 */
namespace Gameplay
{
    public enum BattleLevel
    {
        Normal
    }
}
