using UnityEngine;


/// <summary>
/// Like objectThrower, but force and spin go to the Rigidbody on the spawned copy's first child.
/// </summary>
public class objectThrower_dude : MonoBehaviour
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


    //Укажем дочерний объект ригидбоди
    Rigidbody rb;

    void Start()
    {
        // Taken once at Start, so later turns of the spawner do not affect the spawn.
        spawnerRot = gameObject.transform.rotation; //если используем rotation спавнера, то сохраняем

        if (spawnAfterSeconds == false){
            ThrowObjectToScene();
        }
    }

    // Update is called once per frame
    void Update()
    {
       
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

        // Marked before spawning, so Update cannot throw a second copy.
        NOTspawned = false; //отмечаем, что объект уже заспавнен


        GameObject newObject;
        //спавн копии объекта, в данном случае - бомбы
        if (useSpawnerRotation){
            newObject = Instantiate(objectToThrow, gameObject.transform.position, spawnerRot); 
        } else {
            newObject = Instantiate(objectToThrow, gameObject.transform.position, Quaternion.identity);
        }

        //находим первый дочерний объект копии - ригидбоди
        rb = newObject.transform.GetChild(0).gameObject.GetComponent<Rigidbody>();

        // The copy needs at least one child. GetChild(0) throws before this check when there is
        // none.
        if (rb == null){
            Debug.Log("У куклы не найден ригидбоди");
        }


        if (applyForce == true) {  
            Debug.Log("ForceApplied");
   
            //добавляем силу рычагу newObject - то, что разместили на сцене
            Vector3 direction = pointToThrow.position - gameObject.transform.position; //направление указателя относительно сферы
            
            // direction is not normalized, so the impulse equals distance times throwForce.
            rb.AddForce(direction * throwForce, ForceMode.Impulse);

        }

        if (applyRotation == true)
        {
            rb.AddTorque(Vector3.up * torqueForce, ForceMode.Impulse); //за счет этого бочка имеет вращение

        }

        Destroy(gameObject); //уничтожить спавнер
    }

    
}
