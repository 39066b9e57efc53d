/*
 * Adds nothing to AnimalRunSceneBase, so all of its behaviour is inherited.
 */
using UnityEngine;

public class Ani8 : AnimalRunSceneBase
{
    
    
}
