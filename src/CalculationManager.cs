/*
 * Keeps the current calculation type in a static field; None is its only named value.
 */
using UnityEngine;

public class CalculationManager : MonoBehaviour
{
    public static CalculationTypes currentCalculationType;

    public enum CalculationTypes { None }
}
