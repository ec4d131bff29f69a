/*
 * Requires a Renderer and calls Selecting once per frame; Start does nothing.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class Residential : Houses
{
    private void Start()
    {
        
    }

    private void Update()
    {
        Selecting();
    }
}
