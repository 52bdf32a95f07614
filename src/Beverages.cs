/*
 * Lists the drinks customers order; Undefined means no drink is held.
 */
using UnityEngine;

public class Beverages : MonoBehaviour
{
    public enum Beverage { RalviZa0, RalviZaMagna, RalviZaManila, RalviZaRadler, RalviZaEspecial, RalviZaSelecta, RalviZaYakima, Undefined };
}
