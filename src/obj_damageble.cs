/*
 * Gives an object three damage stages driven by collision speed: intact (0), scratched (1) and
 * broken (2). Each stage change swaps the mesh material from texStudies and plays a sound if sound
 * is enabled. Reaching stage 2 also spawns a particle effect and toggles the configured object
 * lists. Once broken, further hard hits only play hit sounds.
 */
using UnityEngine;

public class obj_damageble : MonoBehaviour
{
    public Material[] texStudies;
    MeshRenderer mRend;
    public AudioClip[] sound_study2;
    public AudioClip[] sound_hit;
    AudioSource audSource;
    //текущая стадия объекта
    int current_study;

    [Space]
    //система частиц, которая будет отображаться при достижении объектом стадии 2 (полностью сломанной)
    public GameObject ps_explosion;

    [Header("Деактивировать при ломании")]
    public bool deactOnBreak = false;
    public GameObject[] deactList;

    [Header("Активировать при ломании")]
    public bool actOnBreak = false;
    public GameObject[] actList;

    [Space]
    public float rb_velocity_difference_border_st0_to1 = 10;
    public float rb_velocity_difference_border_st0_to2 = 15;
    public float rb_velocity_difference_border_st1_to2 = 10;

    public float rb_velocity_difference_border_hit = 10;

    // Start is called before the first frame update
    void Start()
    {
        mRend = gameObject.GetComponent<MeshRenderer>();
        audSource = gameObject.GetComponent<AudioSource>();
    }

    //Смена текстуры со стадии 0 на стадию 1 (царапины)
    void ChangeStudy_1() {
        // Indexes 1 and 2 of texStudies are used, so the array needs at least three materials.
        mRend.material = texStudies[1];

        bool sound = staticSettingsHolder.Get_SoundStatus();
        if (sound)
        {
            int randSound = Random.Range(0, sound_hit.Length);
            audSource.PlayOneShot(sound_hit[randSound]);
        }

        // The stage is only ever moved forward, so an object never returns to an earlier stage.
        current_study = 1;
    }

    //Смена текстуры со стадии 0 на стадию 2 (разрушен)
    void ChangeStudy_2()
    {
        Debug.Log("Включаю стадию 2");
        mRend.material = texStudies[2];

        bool sound = staticSettingsHolder.Get_SoundStatus();
        if (sound)
        {
            int randSound = Random.Range(0, sound_study2.Length);
            audSource.PlayOneShot(sound_study2[randSound]);
        }


        current_study = 2;
        Debug.Log("стадия 2 включена");

        //нужно спавнить партикл разрушения здесь
        Instantiate(ps_explosion, transform.position, Quaternion.identity);

        #region деактивируем объекты при ломании, заданные в скрипте
        // Each list is gated by its bool flag, so a filled list is ignored unless the matching
        // flag is set.
        if (deactOnBreak)
        {
            foreach (GameObject item in deactList)
            {
                item.SetActive(false);
            }
        }
        #endregion

        #region активируем объекты при ломании, заданные в скрипте
        if (actOnBreak)
        {
            foreach (GameObject item in actList)
            {
                item.SetActive(true);
            }
        }
        #endregion
    }

    void OnCollisionEnter(Collision collision)
    {
        // The breaking threshold is checked first, so one hard hit skips stage 1: with the
        // defaults, a hit at 16 breaks the object at once, 12 only scratches it and 8 does
        // nothing.
        if (current_study == 0)
        {
            if (collision.relativeVelocity.magnitude > rb_velocity_difference_border_st0_to2)
                ChangeStudy_2();
            else if (collision.relativeVelocity.magnitude > rb_velocity_difference_border_st0_to1)
                ChangeStudy_1();
        }
        else if (current_study == 1)
        {
            // A scratched object breaks on any later hit above its own border, for example 11 with
            // the default 10.
            if (collision.relativeVelocity.magnitude > rb_velocity_difference_border_st1_to2)
                ChangeStudy_2();
        }
        else if (current_study == 2)
        {
            // Sound is checked before speed, so with sound off a broken object ignores collisions
            // entirely.
            if (staticSettingsHolder.Get_SoundStatus())
            {
                if (collision.relativeVelocity.magnitude > rb_velocity_difference_border_hit)
                {
                    int randSound = Random.Range(0, sound_hit.Length);
                    audSource.PlayOneShot(sound_hit[randSound]);
                }

            }
        }
    }
}
