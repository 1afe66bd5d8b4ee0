/*
 * Marks classes that InformationCutinControl.SetClassData creates and calls by method name.
 */
using System;
using UnityEngine;



[AttributeUsage(AttributeTargets.Class)]
public class InformationCutinCallbackAttribute : Attribute
{
    
}
