/*
 * Lists the states an endless level can take, from None to Faild.
 */
using UnityEngine;

public enum EndlessLevelState {
    None,
    Done,
    Unlock,
    Lock,
    Faild
}
