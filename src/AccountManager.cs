/*
 * Keeps one static UserData, whose language is one of two values.
 */
using UnityEngine;

public class AccountManager : MonoBehaviour
{
    public static UserData userData;

    public enum Languages { deutsch, english }
}

public class UserData
{
    public AccountManager.Languages language;
}
