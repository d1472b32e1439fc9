/*
 * Has no members; Scenes gives each InputButtons a reference to it.
 */
using UnityEngine;

public class ParticleManagement : MonoBehaviour {
}
