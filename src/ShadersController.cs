/*
 * Turns the shared highlight overlay on and off for the first SkinnedMeshRenderer found on this
 * object or its children, cached in Awake; both calls do nothing if none was found.
 */
using UnityEngine;

public class ShadersController : MonoBehaviour
{
    private SkinnedMeshRenderer skinnedMeshRenderer;
    private bool shiftStatus;

    private void Awake()
    {
        skinnedMeshRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
    }

    public void HighlighterOn()
    {
        if (skinnedMeshRenderer == null) return;
        MaterialsController.SetHigLight_SelfIllumin(skinnedMeshRenderer, 1, null);
    }

    public void HighlighterOff()
    {
        if (skinnedMeshRenderer == null) return;
        MaterialsController.CancelHigLight_SelfIllumin(skinnedMeshRenderer);
    }
}
