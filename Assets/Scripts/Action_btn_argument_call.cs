/*
 * Forwards a button press to the Scene_Manager on Object_to_call, passing int_argument to
 * enable_unlock_info or to LevelEnableInfo, as IsLockOfLevel chooses.
 */
using System;
using UnityEngine;

[Serializable]
public class Action_btn_argument_call : MonoBehaviour
{
    public GameObject Object_to_call;

    public int int_argument;

    public bool IsLockOfLevel;

    public Action_btn_argument_call()
    {
        // Defaults to the unlock path; a value serialized from the Inspector replaces this
        // default.
        IsLockOfLevel = true;
    }

    public virtual void Start()
    {
    }

    public virtual void call_function()
    {
        if (IsLockOfLevel)
            Object_to_call.GetComponent<Scene_Manager>().enable_unlock_info(int_argument);
        else
            Object_to_call.GetComponent<Scene_Manager>().LevelEnableInfo(int_argument);
    }
}
