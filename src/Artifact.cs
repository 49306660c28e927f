/*
 * A Castable subtype that adds no members of its own.
 */
using UnityEngine;

public class Artifact: Castable
{

}
