/*
 * Wraps a button-click event in a serializable class so Unity can store and edit it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;

[Serializable]
public class Items
{
    public Button.ButtonClickedEvent thingToDo;
}
