/*
 * Projectile fired by Attack: touching the Player-tagged collider deals 1 damage through
 * PlayerCharacter and destroys the projectile.
 */
using UnityEngine;

public class Ammo : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            other.transform.GetComponent<PlayerCharacter>().TakeDamage(1);
            Destroy(this.gameObject);
        }
    }
}
