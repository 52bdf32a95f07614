/*
 * Makes the character stumble when it bumps into anything not tagged Floor, Wall or Warehouse. The
 * Stumbling coroutine pushes it back, then shakes the camera, plays the hit sound, adds stress and
 * drops any held drink with a speech bubble and crash sound. After a 4-second wait it clears the
 * stumble flag and blinks the renderer while the character is immune. The IsStumbling animator
 * bool and _isInmune together keep a new stumble from starting until the whole sequence ends.
 */
using DitzeGames.Effects;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VikingCrew.Tools.UI;

public class CollisionManager : MonoBehaviour
{
    private Animator m_Animator;
    private bool _isInmune = false;
    public Renderer _renderer;
    private Rigidbody _rigidbody;
    private CharacterController _characterController;
    public CameraShake CameraEffects;
    public AudioSource hitAudio;
    private StressManager _stressManager;
    private InputManager _inputManager;
    public AudioSource crashAudio;

    // Start is called before the first frame update
    void Start()
    {
        m_Animator = gameObject.GetComponent<Animator>();
        _characterController = GetComponent<CharacterController>();
        _rigidbody = GetComponent<Rigidbody>();
        _stressManager = GetComponent<StressManager>();
        _inputManager = GetComponent<InputManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // IsStumbling is set before the coroutine's first yield, so it covers the slide and the
        // 4-second wait, and _isInmune covers the blink phase.
        if(!m_Animator.GetBool("IsStumbling") && !_isInmune && !hit.collider.CompareTag("Floor") && !hit.collider.CompareTag("Wall") && !hit.collider.CompareTag("Warehouse"))
        {
            StartCoroutine(Stumbling());
        }
    }
    private IEnumerator Stumbling()
    {
        // One pass a frame, so the pushback is a 0.2-second slide.
        for (float i = 0.2f; i > 0; i -= Time.deltaTime) 
        {
            m_Animator.SetBool("IsStumbling", true);
            // SimpleMove takes a speed in units per second and applies gravity, so 2 units/s for
            // 0.2 s moves about 0.4 units backwards.
            _characterController.SimpleMove(-this.transform.forward * 2);
            yield return null;
        }
        CameraEffects.Shake();
        hitAudio.Play();
        _stressManager.AddStress(5);
        // Stress is added on every stumble, but a drink is dropped only when one is held.
        if(_inputManager.getInventory() != Beverages.Beverage.Undefined) {
            _inputManager.setInventory(Beverages.Beverage.Undefined);
            SpeechBubbleManager.Instance.AddSpeechBubble(new Vector3(transform.position.x + 0.5f, transform.position.y + 1.5f, transform.position.z), "¡Se me ha caido la botella!", SpeechBubbleManager.SpeechbubbleType.NORMAL);
            crashAudio.Play();
        }
        yield return new WaitForSeconds(4);
        m_Animator.SetBool("IsStumbling", false);
        // 35 toggles at 0.1 s each take about 3.5 s; an odd count leaves the renderer off, which
        // is why it is switched back on afterwards.
        for (int i = 0; i < 35; i++)
        {
            _isInmune = true;
            _renderer.enabled = !_renderer.enabled;
            yield return new WaitForSeconds(0.1f);
        }
        _isInmune = false;
        _renderer.enabled = true;
    }
}
