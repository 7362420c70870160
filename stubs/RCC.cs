// Stand-in for the car-physics asset (the RCC_ types): the fields the scripts set, no physics.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float curHealth;
    public float maxHealth;
}

public class RCC_WheelCollider : MonoBehaviour
{
    public float camber;
}

public class RCC_Settings
{
    static RCC_Settings instance;

    public static RCC_Settings Instance => instance ??= new RCC_Settings();

    public bool dontUseAnyParticleEffects;
}
