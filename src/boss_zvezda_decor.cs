/*
 * Moves along local x at 6 units per second and scrolls its second material's texture; below y -9
 * it is destroyed after 0.1 seconds. MinusJiznZv passes a hit to the boss_zvezda on
 * zvezda_Natural.
 */
using UnityEngine;

public class boss_zvezda_decor : MonoBehaviour {

    private Animator anima;
    private Material mat;
    private float matpos;
    public Transform zvezda_Natural;

    void Start()
    {
        anima = transform.GetChild(0).GetComponent<Animator>();
        mat = transform.GetChild(0).GetChild(0).GetComponent<Renderer>().materials[1];
        anima.speed = 1.5f;
    }

    void Update()
    {
        if(transform.position.y < -9)
        {
            anima.speed = 1;
            Destroy(gameObject, 0.1f);
        }
        matpos += 0.3f * Time.deltaTime;
        mat.SetTextureOffset("_MainTex", new Vector2(matpos, 0));

        transform.Translate(6*Time.deltaTime,0,0);

    }

    public void MinusJiznZv()
    {
        zvezda_Natural.GetComponent<boss_zvezda>().MinusJiznZv();
    }
}
