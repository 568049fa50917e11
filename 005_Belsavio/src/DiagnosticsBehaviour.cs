/*
 * A Unity component whose Awake hook is empty, so attaching it to a GameObject runs no code at
 * startup.
 */
using System.Diagnostics;
using GeneratedCommon.Api;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Json;
using Belsavio.DataModels;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Belsavio
{
    public class DiagnosticsBehaviour : MonoBehaviour
    {
        void Awake()
        {
        }
    }
}
