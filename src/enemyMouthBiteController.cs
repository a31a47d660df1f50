/*
 * Drives a biting mouth. When something enters its 2D trigger while the mouth is open and empty,
 * it attaches an eatenController to that object and plays an agitate phase. It then bites
 * repeatedly through chew until chew returns true, and finally waits and reopens. changeState sets
 * the animator trigger, sound and timer t for each new state; Update counts t down and picks the
 * next state. Only one victim is held at a time.
 */
using UnityEngine;

public class enemyMouthBiteController : MonoBehaviour
{

    public float chewTime = 0.7f;
    float agitateDuration = 0.6f;

    /// <summary>
    /// Open is the enum's default, so the mouth starts ready for a victim without changeState being
    /// called; the "open" trigger and sound play only when it reopens later.
    /// </summary>
    enum State
    {
        Open,
        Agitate,
        Chewing,
        StopChew,
        Dead
    }

    State state;
    Animator animator;
    float t;

    eatenController eatingVictim;

    shakeController shakeCont;

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        shakeCont = GetComponent<shakeController>();
        asrc = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        switch (state)
        {
            case State.Agitate:
                t -= Time.deltaTime;
                if (t <= 0)
                {
                    // The first bite hides the victim and chews 250 at once. If chew already
                    // returns true, the victim is released and Chewing is skipped.
                    eatingVictim.hide();
                    shakeCont.trigger = true;
                    asrc.PlayOneShot(acBite);
                    if (eatingVictim.chew(250))
                    {
                        eatingVictim = null;
                        changeState(State.StopChew);
                    }
                    else
                    {
                        changeState(State.Chewing);
                    }
                }
                break;

            case State.Chewing:
                t -= Time.deltaTime;

                if (t <= 0)
                {
                    shakeCont.trigger = true;
                    asrc.PlayOneShot(acBite);
                    // The timer is reset before chewing, so bites keep coming every chewTime
                    // seconds (0.7 by default) until chew returns true.
                    t = chewTime;
                    if (eatingVictim.chew(100))
                    {
                        eatingVictim = null;
                        changeState(State.StopChew);
                    }
                }
                break;

            case State.StopChew:
                t -= Time.deltaTime;
                if (t <= 0)
                {
                    asrc.Stop();
                    changeState(State.Open);
                }
                break;
        }
    }

    void changeState(State newState)
    {
        switch (newState)
        {
            case State.Open:
                animator.SetTrigger("open");
                asrc.PlayOneShot(acOpen);
                break;

            case State.Agitate:
                animator.SetTrigger("agitate");
                t = agitateDuration;
                break;


            case State.Chewing:
                asrc.Play();
                t = chewTime;
                animator.SetTrigger("bite");
                break;

            case State.StopChew:
                // The pause before reopening is 1.2 × chewTime, which is 0.84 s with the default
                // chewTime.
                t = chewTime * 1.2f;
                break;

            case State.Dead:
                break;
        }
        state = newState;
    }

    AudioSource asrc;
    public AudioClip acBite;
    public AudioClip acOpen;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Contacts during Agitate, Chewing or StopChew are ignored, as are contacts while a victim
        // is still held.
        if (state != State.Open || eatingVictim != null)
        {
            return;
        }

        eatingVictim = collision.gameObject.AddComponent<eatenController>();
        eatingVictim.mouth = gameObject;
        // The victim's setup receives the same duration as the Agitate timer set just below.
        eatingVictim.setup(agitateDuration);

        changeState(State.Agitate);
    }
}
