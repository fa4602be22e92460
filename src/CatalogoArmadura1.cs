/*
 * A plain class, not a component, whose only method, Start, is empty.
 */
using UnityEngine;

class CatalogoArmadura1 {

	void Start () {
		
	}
}
