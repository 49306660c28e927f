/*
 * A marker effect with no behavior of its own.
 */
using UnityEngine;

public class Flying : CardEffect {
}
