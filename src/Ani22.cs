/*
 * Adds nothing to AniOcean, so it wanders exactly as AniOcean does.
 */
using UnityEngine;

public class Ani22 : AniOcean
{
	
}
