/*
 * Declares the class SmartBeatIOSBinding, which has no members.
 */
using UnityEngine;

namespace SmartBeat
{
  public class SmartBeatIOSBinding
  {
    
  }
}
