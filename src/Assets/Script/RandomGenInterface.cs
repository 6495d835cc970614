/*
 * Contract for a type code, a settable lower sum and a higher sum, with an overload taking
 * progress.
 */
using UnityEngine;

public interface RandomGenInterface
{
    float getHigherSum(float progress);

    int getType();

    void setLowerSum(float percent);

    float getLowerSum();

    float getHigherSum();
}
