/*
 * Lists the kinds of level element, BORDER through GLOBAL, as int values.
 */
using UnityEngine;
public enum Element : int { BORDER, HERO, MILL_CONSTANTROTATE, MILL_NONROTATE, MILL_CHARGED, BAD_PLATFORM, CHARGE, ENDPOINT, LIGHTING, COLLECTABLE, GLOBAL}
