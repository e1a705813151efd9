/*
 * Declares a MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace GALDETRO.Core.HelperComponent
{
    public class UIGameCost : MonoBehaviour
    {
    }
}
