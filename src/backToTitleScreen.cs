/*
 * An empty behaviour that declares no fields or callbacks, so it does nothing.
 */
using UnityEngine;

public class backToTitleScreen : MonoBehaviour {

}
