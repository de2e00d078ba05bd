/*
 * Plays a one-shot sound at full volume through the attached AudioSource on each collision, chosen
 * by the other object's tag. Contact with NET is silent, RIM plays rimSound, and any other tag
 * plays bounceSound.
 */
using UnityEngine;


public class BallSound : MonoBehaviour
{
    public AudioClip rimSound;
    public AudioClip bounceSound;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision  other)
    {
        var tagName = other.gameObject.tag;
        if (tagName.Equals("NET"))
        {
        }
        else if (tagName.Equals("RIM"))
        {
            GetComponent<AudioSource>().PlayOneShot(rimSound, 1F);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(bounceSound, 1F);
        }
        
    }
}
