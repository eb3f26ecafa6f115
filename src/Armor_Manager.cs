using UnityEngine;

public class Armor_Manager : MonoBehaviour
{
    // Spiked ball hits taken, counted by Ball_Manager
    public int ImpactCounter = 0;

    void Update()
    {
        // Broken once the hits reach the piece's durability
        if (ImpactCounter >= Game_Manager.ArmorDurability[this.gameObject.name])
        {
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            this.gameObject.GetComponent<Collider2D>().enabled = false;
        }
    }
}
