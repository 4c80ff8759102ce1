/*
 * Declares a MonoBehaviour component with no members of its own.
 */
using UnityEngine;

public class UIMsgBox : MonoBehaviour
{
}
