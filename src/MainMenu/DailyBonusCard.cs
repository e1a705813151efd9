/*
 * Renders one day of the daily bonus. SetContent sets the border, title, value icon and value
 * text, and toggles the rewarded marker. It then shrinks the value icon so that its atlas size
 * fits within valueSpriteMaxSize.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;

namespace MainMenu
{
    public class DailyBonusCard : MonoBehaviour
    {
        [SerializeField]
        UISprite borderSprite;
        [SerializeField]
        UILabel titleLabel;
        [SerializeField]
        UISprite valueSprite;
        [SerializeField]
        UILabel valueLabel;

        [SerializeField]
        GameObject rewaredObject;

        /// <summary>
        /// Upper bound on the value icon's width and height, used by SnapValueSprite.
        /// </summary>
        [SerializeField]
        Vector2 valueSpriteMaxSize = new Vector2(200, 200);

        public void SetContent(string borderSpriteName,
            string titleText,
            string valueSpriteName,
            string valueText,
            bool rewarded)
        {
            borderSprite.spriteName = borderSpriteName;
            titleLabel.text = titleText;
            valueSprite.spriteName = valueSpriteName;
            valueLabel.text = valueText;
            rewaredObject.SetActive(rewarded);
            // Snapping must come after the sprite name is set, because it reads the new sprite's
            // atlas size.
            SnapValueSprite();
        }

        /// <summary>
        /// The context menu entry lets the icon be re-snapped from the Inspector without calling
        /// SetContent.
        /// </summary>
        [ContextMenu("SnapValueSprite")]
        void SnapValueSprite()
        {
            UISpriteData atlasSprite = valueSprite.GetAtlasSprite();
            Vector2 valueSpriteActualSize = new Vector2(atlasSprite.width, atlasSprite.height);
            valueSpriteActualSize = valueSpriteActualSize.ClampSize(valueSpriteMaxSize);

            // The int casts truncate the clamped size to whole pixels.
            valueSprite.SetDimensions((int)valueSpriteActualSize.x, (int)valueSpriteActualSize.y);
        }
    }
}
