/*
 * Walks a customer to a free seat and later out of the bar. Start claims a random active "Customer
 * Space" by deactivating it, so later customers skip it, and stores the angle that faces its
 * table. Each frame, Update switches between walking and waiting based on the remaining path
 * distance. MakeCustomerExitBar frees the seat and sends the customer to the exit, where the
 * object destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class CustomerMovementManager : MonoBehaviour
{
    private NavMeshAgent _navMeshAgent;
    private Animator _animator;
    private int randomNumber;
    private GameObject[] customerSpaces;
    private bool isLeaving = false;
    private float desiredRotation;
    /// <summary>
    /// Filled once in Start. randomNumber indexes the claimed seat here, and MakeCustomerExitBar
    /// uses the same index to reactivate it.
    /// </summary>
    List<GameObject> enabledCustomerSpaces = new List<GameObject>();
    private bool didRotate = false;
    private bool isWaitingForWaiter = false;

    // Start is called before the first frame update
    void Start()
    {
        _animator = GetComponent<Animator>();
        _navMeshAgent = GetComponent<NavMeshAgent>();
        customerSpaces = GameObject.FindGameObjectsWithTag("Customer Space");
        foreach (GameObject customerSpace in customerSpaces)
        {
            if (customerSpace.activeSelf)
            {
                enabledCustomerSpaces.Add(customerSpace);
            }
        }
        // At least one active space is required: with none, Range(0, 0) returns 0 and indexing the
        // empty list throws.
        randomNumber = Random.Range(0, enabledCustomerSpaces.Count);
        _navMeshAgent.destination = enabledCustomerSpaces[randomNumber].transform.position;
        // FindGameObjectsWithTag returns only active objects, so deactivating the seat keeps it
        // out of other customers' searches until it is reactivated.
        enabledCustomerSpaces[randomNumber].SetActive(false);
        desiredRotation = enabledCustomerSpaces[randomNumber].GetComponent<CustomerSpaceSettings>().customerRotationValueToLookTable;
    }
    public bool IsWaitingForWaiter()
    {
        return isWaitingForWaiter;
    }
    public void MakeCustomerExitBar()
    {
        enabledCustomerSpaces[randomNumber].SetActive(true);
        _navMeshAgent.destination = GameObject.FindGameObjectWithTag("Customer Exit").transform.position;
        _animator.SetBool("IsWalking", true);
        // isLeaving is set through Utilities.Invoke rather than at once. Until it becomes true,
        // Update still treats arriving near a point as waiting for the waiter.
        Utilities.Invoke(this, delegate {
            isLeaving = true;
        }, 1);
    }
    // Update is called once per frame
    void Update()
    {
        // Waits while a new path is still pending, as remainingDistance can be 0 until then.
        if (!_navMeshAgent.pathPending && _navMeshAgent.remainingDistance < 0.3f)
        {
            if(!isLeaving) //Si no está saliendo quiere decir que debe ser atendido
            {
                isWaitingForWaiter = true;
                _animator.SetBool("IsWalking", false);
                // The snap to the seat's stored angle happens only on the first arrival, because
                // didRotate is never reset.
                if (!didRotate)
                {
                    transform.rotation = Quaternion.Euler(0, desiredRotation, 0f);
                    didRotate = true;
                }
            }
            else if (isLeaving && _navMeshAgent.remainingDistance < 0.1f)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            // Any frame spent walking clears the waiting flag, which the dialogue and highlight
            // components read.
            isWaitingForWaiter = false;
            _animator.SetBool("IsWalking", true);
        }
    }
}
