/*
 * Contract for objects that react to a bomb, which receive the position as a Vector3.
 */
using UnityEngine;

public interface IBeBomb
{
    void BeBomb(Vector3 pos);
}
