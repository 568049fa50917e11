/*
 * Builds a text outline of the loaded scene hierarchy. Dump takes each parentless GameObject that
 * FindObjectsOfType returns, and DumpInternal writes it and then its children, depth first, one
 * name per line.
 */
using WelneLio;
using System;
using System.Text;
using UnityEngine;

namespace WelneLio.Diagnostics
{
    public static class HierarchyDumper
    {
        const string Indent = "  ";

        public static string Dump()
        {
            var sb = new StringBuilder();

            var roots = UnityEngine.Object.FindObjectsOfType<GameObject>();

            foreach (var root in roots)
            {
                if (root.transform.parent != null)
                {
                    continue;
                }

                DumpInternal(root, "", sb);
            }

            return sb.ToString();
        }

        static void DumpInternal(GameObject obj, string indent, StringBuilder sb)
        {
            sb.AppendLine($"{indent}{obj.name}");

            foreach (Transform child in obj.transform)
            {
                // Each level adds two spaces, so a root A with child B and grandchild C gives the
                // lines "A", "  B" and "    C".
                DumpInternal(child.gameObject, indent + Indent, sb);
            }
        }        
    }
}
