/*
 * Unity component that exposes an inspector-assignable array of shaders.
 */
using UnityEngine;

public class ShaderList : MonoBehaviour
{
    public Shader[] list;
}
