using UnityEngine;

/// <summary>
/// Each asset holds per-terrain speeds read once at start by ExcavatorDriveUI.
/// </summary>
[CreateAssetMenu(fileName = "NewTerrainData", menuName = "Excavator/Terrain Data")]
public class TerrainData : ScriptableObject
{
    [Header("Movement Settings")]
    public float moveSpeed = 5f;        // how fast the machine moves on this terrain
    public float turnSpeed = 50f;       // how fast it can turn

    [Header("Physics Settings")]
    public float traction = 1f;
}
