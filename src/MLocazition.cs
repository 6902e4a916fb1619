/*
 * Subclasses UILocalize without adding any members, so it behaves exactly as UILocalize does.
 */
using UnityEngine;

public class MLocazition : UILocalize {
}
