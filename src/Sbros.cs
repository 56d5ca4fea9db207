/*
 * Adds no members, so it behaves exactly like Hand.
 */
using UnityEngine;

public class Sbros : Hand {
    
}
