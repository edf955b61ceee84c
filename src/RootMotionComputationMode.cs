/*
 * Enumerates three root motion computation modes, ZTranslation, XZTranslation and
 * TranslationAndRotation.
 */
using UnityEngine;
public enum RootMotionComputationMode
{
	ZTranslation,
	XZTranslation,
	TranslationAndRotation
}
