/*
 * Callbacks for a collider entering or leaving, passed with a PropsGenericTrigger.
 */
using UnityEngine;

public interface ITriggerable {
	void TriggerEnter(Collider collider, PropsGenericTrigger trigger);
	void TriggerExit(Collider collider, PropsGenericTrigger trigger);
}
