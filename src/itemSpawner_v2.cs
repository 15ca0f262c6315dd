/*
 * Turns each left click on the scene into the currently selected tool action. Update ignores
 * clicks while a UI element is selected, records a point just in front of the camera under the
 * cursor and the raycast hit point, then dispatches on ActionID. The actions spawn props, bombs,
 * ragdolls, specials or structures, throw a bomb, push or delete the clicked body, or spawn a bomb
 * at a random offset aimed at the hit. UI buttons set ActionID, ActionID_2 and ObjectID through
 * the Apply methods. The raycast also stores the hit's normal and Rigidbody, which the push and
 * delete actions read later.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class itemSpawner_v2 : MonoBehaviour
{
    [Header("Утилиты помощники")]
    public VectorHelper01 Vhelper;

    public GameObject[] itToSpawn_props;
    public GameObject[] itToSpawn_bombs;
    public GameObject[] itToSpawn_ragdolls;
    public GameObject[] itToSpawn_special;
    public GameObject[] itToSpawn_structures;

    [Header("Функция Удалить все объекты")]
    public GameObject pointOfDeletion;

    /// <summary>
    /// Values 0 to 6 select Do_Action_0 to Do_Action_6 in ActionChoose; any other value makes a
    /// click do nothing.
    /// </summary>
    int ActionID;       //маркер функции, которую нужно вызвать при щелчке
    /// <summary>
    /// For bombs, 0 places and 1 throws; for action 4, 0 pushes, 1 deletes everything and 2 deletes
    /// the clicked object.
    /// </summary>
    int ActionID_2;     //дополнительный маркер дополнительных данных к ActionID
    int ObjectID;       //маркер спавнящегося объекта
    int RagdollMatID;   //Маркер текстуры для рэгдоллов
    Camera cam;             //камера, через которую всё работает

    /// <summary>
    /// Surface normal of the last raycast hit. It only changes on a hit, so after a miss it keeps
    /// its previous value.
    /// </summary>
    Vector3 pushNormal;

    /// <summary>
    /// Rigidbody of the last clicked collider, or null when the ray missed or hit a collider
    /// without one.
    /// </summary>
    Rigidbody pushObj;

    AudioSource audSource;
    public AudioClip[] swing;

    [Header("Параметры бомбы")]
    public float ThrowForce = 500f;

    [Header("Параметры функция PUSH")]
    public float PUSH_power_Up = 10f;
    public float PUSH_power_normal = 30f;
    public float PUSH_power_cart = 0.1f;
    public float PUSH_power_dude_multiplier = 6.0f; //насколько нужно увеличить силу для дудоса

    public float RadiusOfSphere = 50f;

    /// <summary>
    /// Hit point of the latest click, or Vector3.forward when the ray missed.
    /// </summary>
    Vector3 pointOfRaycast = Vector3.forward;
    /// <summary>
    /// Point one unit in front of the camera under the cursor; thrown bombs start here.
    /// </summary>
    Vector3 posOfRaycast = Vector3.forward;

    private void Start()
    {
        // The camera is found once by its MainCamera tag; both the near point and the ray depend
        // on it.
        cam = GameObject.FindGameObjectWithTag("MainCamera").transform.GetComponent<Camera>();
        audSource = gameObject.GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            // A click is skipped while any UI element holds selection, so pressing a menu button
            // does not also act on the scene.
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                return;
            }

            /*
             Поиск на сцене переднего плана для дистанции создания новых обьектов
             */
            Vector3 foreground = Input.mousePosition;
            // z sets the distance from the camera, so the near point lies one unit ahead along the
            // cursor's ray.
            foreground.z = 1.0f;
            posOfRaycast = cam.ScreenToWorldPoint(foreground);

            /*
             Поиск точки, куда нужно спавнить новые обьекты (или добавить силу)
             */
            pointOfRaycast = ReturnHitPosition();

            /*
             Вызываем действие
             */
            ActionChoose();
        }
    }

    /*
     В зависимости от установленного в ActionIndex выбранного варианта действия, выбираем действие
     */
    void ActionChoose()
    {
        switch (ActionID)
        {
            case 0:
                Do_Action_0();
                break;
            case 1:
                Do_Action_1();
                break;
            case 2:
                Do_Action_2();
                break;
            case 3:
                Do_Action_3();
                break;
            case 4:
                Do_Action_4();
                break;
            case 5:
                Do_Action_5();
                break;
            case 6:
                Do_Action_6();
                break;
            default:
                break;
        }
    }

    void Do_Action_0() {   //Create props
        Instantiate(itToSpawn_props[ObjectID], pointOfRaycast, Quaternion.identity);
    }

    void Do_Action_1() {       //Create bombs
        // Mode 0 drops the bomb at the clicked surface point; mode 1 throws it from the camera
        // side.
        if (ActionID_2 == 0)
        {
            Instantiate(itToSpawn_bombs[ObjectID], pointOfRaycast, Quaternion.identity);           
        }
        else if (ActionID_2 == 1)
        {
            ThrowObjectToScene();
        }
    }

    void Do_Action_2() {     //Create ragdolls
        Instantiate(itToSpawn_ragdolls[ObjectID], pointOfRaycast, Quaternion.identity);
    }

    void Do_Action_3() { //Create special
        Instantiate(itToSpawn_special[ObjectID], pointOfRaycast, Quaternion.identity);
    }

    void Do_Action_4() {   //add force to objects
        ChooseAction4();
    }

    void Do_Action_5() {   //Create structures
        Instantiate(itToSpawn_structures[ObjectID], pointOfRaycast, Quaternion.identity);
    }

    void Do_Action_6()
    {
        //Каждый раз создаём новую бомбу со случайной позицией
        Vector3 posOfRaycast_local = cam.transform.InverseTransformPoint(posOfRaycast);
        // The offset is applied in camera space with z at 0, so it shifts the spawn point up, down
        // or sideways on screen by 3 to 4 units from the near point.
        posOfRaycast_local += Vhelper.returnRandVector();
        Vector3 posOfRaycast_world = cam.transform.TransformPoint(posOfRaycast_local);

        GameObject bombObject = Instantiate(itToSpawn_bombs[ObjectID], posOfRaycast_world, Quaternion.identity);
        bombObject.transform.LookAt(pointOfRaycast);


    }

    Vector3 ReturnHitPosition() {
        Vector3 result;

        RaycastHit raycastHit;

        Ray ray = cam.ScreenPointToRay(Input.mousePosition);

        // Casts the ray and get the first game object hit
        if (Physics.Raycast(ray, out raycastHit))
        {
            // The normal and the body are stored as side effects for the action 4 handlers that
            // run later in the same click.
            pushNormal = raycastHit.normal;

            Rigidbody pushTest_rb = raycastHit.collider.gameObject.GetComponent<Rigidbody>();

            if (pushTest_rb != null)
            {
                pushObj = pushTest_rb;
            }
            else
            {
                pushObj = null;
            }

            result = raycastHit.point;
        }
        else
        {
            // On a miss the result falls back to Vector3.forward, so spawn actions place objects
            // near the world origin.
            result = Vector3.forward;
            pushObj = null;
        }

        return result;
    }

    void ThrowObjectToScene()
    {
        bool sound = staticSettingsHolder.Get_SoundStatus();
        if (sound)
        {
            SoundSwingPlay();
        }

        // Spawns at the near point and aims at the hit point; the prefab needs a Rigidbody.
        // VelocityChange ignores mass, so every bomb leaves at ThrowForce units per second, 500 by
        // default.
        GameObject clone = Instantiate(itToSpawn_bombs[ObjectID], posOfRaycast, Quaternion.identity);

        //ровняем по сцене, в точку клика мыши
        clone.transform.LookAt(pointOfRaycast);

        //находим вектор вперёд объекта
        Vector3 cloneForwardVector = clone.transform.TransformDirection(Vector3.forward);

        //получаем ссылку на rb объекта
        Rigidbody rb = clone.GetComponent<Rigidbody>();

        //прикладываем вектор
        rb.AddForce(cloneForwardVector * ThrowForce, ForceMode.VelocityChange);

    }

    void ChooseAction4()
    {
        switch (ActionID_2)
        {
            case 0:
                AddForceToPointClicked();
                break;
            case 1:
                DeleteAll();
                break;
            case 2:
                DeleteObject();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Routes by the clicked body's tag: carts roll along their own axis, dudes get a multiplied
    /// push and everything else gets a normal push. A null body means the click hit nothing
    /// pushable.
    /// </summary>
    void AddForceToPointClicked() {

        //проверяем, не null ли 
        if (pushObj == null) 
            return;            

        //Проверяем, какой тэг у объекта
        if (pushObj.gameObject.CompareTag("Obj_cart"))
        {
            AddForce_CartObj();
        }
        else if (pushObj.gameObject.CompareTag("dude"))
        {
            AddForce_DudeObj();
        }
        else
        {
            AddForce_NormalObj();
        }

    }

    void AddForce_NormalObj() {
                       
        float pushMultiplier = staticSettingsHolder.Get_PushValue_Formatted();
        // Two impulses, one upward and one into the clicked surface, opposite its normal. At push
        // level 3 (×1.5) with the default powers, that is 15 up and 45 inward.
        pushObj.AddForce(Vector3.up * PUSH_power_Up * pushMultiplier, ForceMode.Impulse);        //(Объект)
        pushObj.AddForce(-pushNormal * PUSH_power_normal * pushMultiplier, ForceMode.Impulse);    //(Объект)
        
    }

    void AddForce_CartObj() {

        float pushMultiplier = staticSettingsHolder.Get_PushValue_Formatted();

        GameObject cartObj = pushObj.gameObject;

        // Pushes along the cart's local right axis, including its scale, wherever the cart was
        // clicked.
        Vector3 cartDirection = cartObj.transform.TransformVector(Vector3.right);
        Debug.Log("Вектор тележки:" + cartDirection);

        pushObj.AddForce(cartDirection * PUSH_power_cart * pushMultiplier, ForceMode.Impulse);

        //Добавляем звук толчка тележки
        Sound_cartPush cart_push = cartObj.GetComponent<Sound_cartPush>();
        // Requires a Sound_cartPush component on the clicked cart object itself.
        cart_push.Play_cartPush();
    }

    void AddForce_DudeObj() {

        float pushMultiplier = staticSettingsHolder.Get_PushValue_Formatted();

        // The same two impulses scaled by 6 more: at level 2 that is 60 up and 180 inward.
        pushObj.AddForce(Vector3.up * PUSH_power_Up * PUSH_power_dude_multiplier * pushMultiplier, ForceMode.Impulse);        //(Объект)
        pushObj.AddForce(-pushNormal * PUSH_power_normal * PUSH_power_dude_multiplier * pushMultiplier,  ForceMode.Impulse);    //(Объект)

    }

    void DeleteObject() {

        if (pushObj != null)
        { 

            // Destroys the topmost ancestor, so clicking one part removes its whole hierarchy;
            // transform.root is the object itself when it has no parent.
            if (pushObj.gameObject.transform.root != null)
            {
                Destroy(pushObj.gameObject.transform.root.gameObject);
            }
            else
            {
                Destroy(pushObj.gameObject);
            }

        }
    }

    public void DeleteAll()
    {
        #region Удаление объектов (не всех)
        //Закладываем сферу и смотрим, какие объекты в неё попадаются
        Collider[] hitColliders = Physics.OverlapSphere(pointOfDeletion.transform.position, RadiusOfSphere);

        //перебираем объекты в сфере и находим	если он является объектом с rigidbody, то тогда уничтожаем его
        foreach (var hitCollider in hitColliders)
        {
            Rigidbody obj_rb = hitCollider.GetComponent<Rigidbody>();
            if (obj_rb != null)
            {
                Destroy(hitCollider.gameObject);
            }
        }
        #endregion

        #region Удаление рэгдоллов

        // Ragdolls are also removed by tag, which catches any tagged dude outside the sphere or
        // without a Rigidbody.
        GameObject[] ragdolls = GameObject.FindGameObjectsWithTag("dude");
        foreach (GameObject item in ragdolls)
        {
            Destroy(item);
        }

        #endregion

    }

    void SoundSwingPlay()
    {
        // The caller checks the sound setting; this only picks a clip, and the exclusive upper
        // bound keeps the index valid.
        int soundIndex = Random.Range(0, swing.Length);
        audSource.PlayOneShot(swing[soundIndex]);
    }

    //назначает активный action
    public void Apply_ActionID(int i) {
        ActionID = i;
    }
    public int Get_ActionID() {
        return ActionID;
    }

    //назначает активный action_2 (чаще всего, это вспомогательный ID действия)
    public void Apply_ActionID2(int i) {
        ActionID_2 = i;
    }

    //назначает активный objID (ID объекта для спавна)
    public void Apply_ObjectID(int i) {
        ObjectID = i;
    }
    //Назначает текстуру ID ID Ragdoll
    public void Apply_RagdollMatID(int i)
    {
        RagdollMatID = i;
        global_otherVals.Set_dudeMatVal(RagdollMatID);
    }
    public int Get_RagdollMatID() {
        return RagdollMatID;
    }

}
