/*
 * Marker card effect with no behavior beyond what CardEffect provides.
 */
using UnityEngine;

public class Guard : CardEffect
 { }
