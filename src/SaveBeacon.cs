/*
 * Tags a scene object with an Element value, which defaults to GLOBAL.
 */
using UnityEngine;

public class SaveBeacon : MonoBehaviour
{
    public Element elementType = Element.GLOBAL;
}
