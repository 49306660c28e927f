/*
 * Castable card type that adds no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class Equipment : Castable
{
}
