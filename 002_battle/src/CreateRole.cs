/*
 * Shows CreateRoleView once, as soon as this component's Start runs.
 */
using UnityEngine;

public class CreateRole : MonoBehaviour {

    void Start()
    {
        CreateRoleView.Show();
    }
}
