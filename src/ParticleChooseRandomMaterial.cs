/*
 * Assigns one material, picked at random from the array, to this object's renderer at start; the
 * array must not be empty.
 */
using UnityEngine;

public class ParticleChooseRandomMaterial : MonoBehaviour
{

    public Material[] materialsToChooseFrom;

    // Use this for initialization
    void Start()

    {

        GetComponent<ParticleSystem>().GetComponent<Renderer>().material = materialsToChooseFrom[Random.Range(0, materialsToChooseFrom.Length)];

    }

}
