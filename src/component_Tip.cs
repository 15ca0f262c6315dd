/*
 * Holds a multi-line tip text set in the Inspector; it has no behavior.
 */
using UnityEngine;

public class component_Tip : MonoBehaviour
{
    [TextArea]
    public string tip;
}
