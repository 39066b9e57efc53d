/*
 * Both event handlers and F are empty, so this adds no behaviour to AnimalRunBase.
 */
using UnityEngine;

public class Ani18 : AnimalRunBase
{
    private void AnimEventExitRunState()
    {
    }

    private void AnimEventEndIdeState()
    {
    }

    void F()
    {

    }
    
}
