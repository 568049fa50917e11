using System.Reflection;
using System.Runtime.InteropServices;

// 一般情報
[assembly: AssemblyTitle("Belsavio.DataModels")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("Belsavio.DataModels")]

// バージョン情報
[assembly: AssemblyVersion("1.0.0.0")]

// アセンブリを COM から参照可能にする場合、次の GUID を設定します
[assembly: ComVisible(false), Guid("C977A054-B23C-419B-B045-8AD546E5DB3F")]

// ライブラリである事を定義
[assembly: OrangeCube.AssemblyKind(OrangeCube.AssemblyKind.Library)]
