/*
 * Checks the shape of an email address; pressing V during play tests toCheck and prints the
 * result.
 */
using System;
using UnityEngine;

public class emailValidate : MonoBehaviour
{
    //tester purposes
    public bool result;
    public string toCheck;

    void Update()
    {
        if (Input.GetKeyUp("v"))
        {
            result = VerifyEmailAddress(toCheck);
            print("Checked " + toCheck + " result is " + result);
        }
    }

    static public bool VerifyEmailAddress(String address)
    {
        string[] dummyAry = null;
        string[] dummyAry2 = null;

        dummyAry = address.Split('@');
        if (dummyAry.Length == 2)
        {
            dummyAry2 = dummyAry[1].Split('.');
            if (dummyAry2.Length >= 2)
            {
                if (dummyAry[0].Length == 0 || Array.IndexOf(dummyAry2, "") >= 0)
                    return false;
                else
                    return true;
            }
            else
                return false;
        }
        else
        {
            return false;
        }
    }
}
