/*
 * When something hits this object, a sound plays and an effect spawns at the first contact point,
 * then the whole hitting object is destroyed.
 */
using UnityEngine;



public class ent_water_toxic : MonoBehaviour {

    //эффект. спавн +  +  звук

    //спавн эффекта столкновения
    public GameObject effectPrefab; 

   //звук столкновения
    public AudioClip [] effectSound; 
    public bool playEffect = true, playSound = true;

   
 
   void OnCollisionEnter(Collision col)
    {  
        if (playSound){
        if (effectSound.Length == 1)
        {
            AudioSource.PlayClipAtPoint(effectSound[0], col.contacts[0].point);
        }
        else
        {
            // The int overload of Random.Range excludes its upper bound, so the index stays inside
            // the array.
            int randomNum = Random.Range(0, effectSound.Length); 
            AudioSource.PlayClipAtPoint(effectSound[randomNum], col.contacts[0].point); 
        }
        } 
          

        if (playEffect){
           Instantiate(effectPrefab, col.contacts[0].point, Quaternion.identity); //Спавн эффекта
        }
            



        // transform.root is the topmost parent, or the object itself when it has none.
        if (col.gameObject.transform.root != null)
        {
            Destroy(col.gameObject.transform.root.gameObject); //уничтожить упавший объект целиком
        }
        else
        {
            Destroy(col.gameObject); //уничтожить упавший объект
        }
          
    }



}
