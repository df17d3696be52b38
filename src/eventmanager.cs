using UnityEngine;


public class eventmanager : MonoBehaviour
{

    Animator anim;
    // Use this for initialization
    void Start ()
    {
        anim = GetComponent<Animator>();


    }

    // Update is called once per frame
    void Update ()
    {


    }
    public void textkapat()
    {
        // Needs an Animator on this object; anim stays null until Start.
        anim.SetBool("HeadText", false);
    }



}
