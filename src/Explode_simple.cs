/*
 * Spawns an explosion effect, pushes every Rigidbody within the blast radius away from this
 * object, then destroys the bomb object. Push strength is scaled by the global explosion level,
 * and bodies tagged dude get an extra multiplier on top.
 */
using UnityEngine;

public class Explode_simple : MonoBehaviour
{
    [Header("Партикл взрыва")]
    public GameObject ExplosionEffect;

    [Header("Радиус взрыва")]
    public float bombBlastRadius = 5f;

    [Header("Сила взрыва")]
    public float bombExplosionForce = 700f;

    [Header("Вторичные параметры бомбы")]
    public float bombExplosionForce_multiplier_dude = 3.5f;

    public void Explode() {

        // Explosion levels 1 to 4 map to 0.5 to 2.0; for example, level 3 gives 1.5, so an
        // ordinary body receives 700 × 1.5 = 1050 and a dude 700 × 3.5 × 1.5 = 3675.
        float explosion_sizeMultiplier = staticSettingsHolder.Get_ExpValue_Formatted();

        Instantiate(ExplosionEffect, transform.position, Quaternion.identity);

        Collider[] hitColliders = Physics.OverlapSphere(transform.position, bombBlastRadius);

        foreach (var hitCollider in hitColliders)
        {
            Rigidbody obj_rb = hitCollider.GetComponent<Rigidbody>();
            // Colliders without their own Rigidbody are skipped, and a body with several colliders
            // inside the sphere is pushed once per collider.
            if (obj_rb != null)
            {
                if (hitCollider.CompareTag("dude"))
                {
                    obj_rb.AddExplosionForce(bombExplosionForce* bombExplosionForce_multiplier_dude* explosion_sizeMultiplier, 
                        transform.position, 
                        bombBlastRadius);
                }
                else {
                    obj_rb.AddExplosionForce(bombExplosionForce* explosion_sizeMultiplier, 
                        transform.position, 
                        bombBlastRadius);
                }
            }
        }
        Destroy(gameObject);
    }

}
