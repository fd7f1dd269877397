/*
 * Button display states; Active aliases Selected, so both share one value.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum ButtonType {
    Normal,
    Flashing,
    Disabled,
    DisabledClicksEnabled,
    Selected,
    Active = Selected
}
