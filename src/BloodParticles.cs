/*
 * Plays a randomly chosen death sound each time the object is enabled.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using VacuumShaders.TerrainToMesh;

public class BloodParticles : MonoBehaviour {

    public  AudioClip[] deathSoundClips;

    void OnEnable()
    {
        // With int bounds Random.Range excludes the upper bound, so any index from 0 to Length-1
        // can be picked.
        GetComponent<AudioSource>().clip = deathSoundClips[UnityEngine.Random.Range(0, deathSoundClips.Length)];
        GetComponent<AudioSource>().Play();
    }
}
