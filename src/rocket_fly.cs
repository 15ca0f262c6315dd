using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Moves the rocket forward in its local space each frame and raises OnExplosion on its first
/// trigger contact.
/// </summary>
public class rocket_fly : MonoBehaviour
{
    [Header("Метод, вызываемый при детонации")]
    public UnityEvent OnExplosion;

    [Header("Скорость ракеты")]
    public float rocketSpeed = 1f;

    void Update()
    {
        Rocket_fly();
    }

    void Rocket_fly() {
        transform.Translate(Vector3.forward * rocketSpeed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        //Проверяем тэг объекта. Если тот, что у ракеты - значит, столкнулись с родительским объектом и ничего не делаем.
        if (other.CompareTag(gameObject.tag))
            return;

        Explode();
    }

    void Explode()
    {
            OnExplosion.Invoke();
    }
}
