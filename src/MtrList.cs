/*
 * Unity component that exposes an inspector-assignable array of materials.
 */
using UnityEngine;

public class MtrList : MonoBehaviour
{
    public Material[] list;
}
