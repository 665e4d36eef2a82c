// Stand-in for the game's Leviathan, holding the per-hit sink chance that the game's prefab gives it.
using UnityEngine;

public class Leviathan : MonoBehaviour
{
    private float m_hitReactionChance = 0.1f;

    private void Awake()
    {
    }
}
