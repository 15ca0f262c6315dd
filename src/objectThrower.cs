using UnityEngine;


/// <summary>
/// One-shot spawner. It throws one copy of objectToThrow, optionally after a delay, then destroys
/// itself.
/// </summary>
public class objectThrower : MonoBehaviour
{
    public GameObject objectToThrow;
    public Transform pointToThrow;

    public bool applyForce;
    public bool applyRotation;

    public bool useSpawnerRotation = true;
    public bool spawnAfterSeconds = false;

    Quaternion spawnerRot;

    public float timeBeforeSpawn = 3;
    public float throwForce = 2;
    public float torqueForce = 2;

    private bool NOTspawned = true;



    // Start is called before the first frame update
    void Start()
    {
        // Rotation is taken at Start, so turning the spawner afterwards does not change how the
        // copy is rotated.
        spawnerRot = gameObject.transform.rotation; //если используем rotation спавнера, то сохраняем

        if (spawnAfterSeconds == false){
            ThrowObjectToScene();
        }
        
    }

    // Update is called once per frame
    void Update()
    {
       
        // NOTspawned stops any further spawns once one has happened.
        if (spawnAfterSeconds == true && NOTspawned == true){
            timeBeforeSpawn -= Time.deltaTime;
            if (timeBeforeSpawn <= 0){
                ThrowObjectToScene();
            }
            Debug.Log("SpawnInUpdate");

            Debug.Log("NOTspawn is:" + NOTspawned);
        }
        
    }


    void ThrowObjectToScene(){ //дождик 
        GameObject newObject;
        //спавн копии объекта, в данном случае - бомбы
        if (useSpawnerRotation){
            newObject = Instantiate(objectToThrow, gameObject.transform.position, spawnerRot); 
        } else {
            newObject = Instantiate(objectToThrow, gameObject.transform.position, Quaternion.identity);
        }


        


        //далее запомним рычаг на который будем добавлять силу - это рычаг объекта-копии из нашего Instantiate
        Rigidbody mainleverObj =  newObject.GetComponent<Rigidbody>(); //здесь находится риджидбоди меш сфера, а не сфера. важно.

        


        // mainleverObj comes from the root of the copy, because GetComponent does not search
        // children. That Rigidbody must sit on the prefab root.
        if (applyForce == true) {  
            Debug.Log("ForceApplied");

            //добавляем силу рычагу newObject - то, что разместили на сцене
            Vector3 direction = pointToThrow.position - gameObject.transform.position; //направление указателя относительно сферы

            // direction is not normalized, so the impulse grows with distance. For example, 3
            // units to pointToThrow with throwForce 2 gives an impulse of 6.
            mainleverObj.AddForce(direction * throwForce, ForceMode.Impulse); //добавляем силу в нужном направлении (импульсом); либо множитель, которы истандартно =1, можно добавить

            

        }

        if (applyRotation == true)
        {

            // Spin is always about world up, whatever the spawn rotation is.
            mainleverObj.AddTorque(Vector3.up * torqueForce, ForceMode.Impulse); //за счет этого бочка имеет вращение

        }

        NOTspawned = false; //отмечаем, что объект уже заспавнен
         
        // Destroy takes effect at the end of the frame, so the rest of this frame still runs.
        Destroy(gameObject); //уничтожить спавнер
    }

    
}
