/*
 * A checkbox that keeps no state: a click only runs checkDelegate, and the tick shows only through
 * SetChecked.
 */
using System;
using UnityEngine;

public class UISimpleCheckBox : MonoBehaviour
{
	public GameObject checkedObj;
	public Action checkDelegate;

	public void SetChecked(bool isChecked) {
		checkedObj.SetActive(isChecked);
	}

	void OnClick() {
		if (checkDelegate != null) {
			checkDelegate();
		}
	}
}
