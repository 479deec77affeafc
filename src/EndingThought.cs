/*
 * Serializable thought text with self-esteem limits whose defaults leave the range open.
 */
using System;

[Serializable]
public class EndingThought
{
    public String thought;
	public float selfEsteemUpperLimit = float.PositiveInfinity;
	public float selfEsteemLowerLimit = -1f;
}
