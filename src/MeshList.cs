/*
 * Unity component that exposes an inspector-assignable array of meshes.
 */
using UnityEngine;

public class MeshList : MonoBehaviour 
{
    public Mesh[] meshList;
}
