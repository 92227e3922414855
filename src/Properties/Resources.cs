/*
 * Strongly typed access to the assembly's embedded resources. The ResourceManager is created on
 * first use and cached in a static field. Each property looks up its item by name using the
 * Culture override; while that override is null, the manager uses the current UI culture.
 */
namespace calrivex.OpenSTAGE.Common.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built on the first access and reused for every later lookup.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // This base name must match the name of the embedded resources in the
                    // assembly, or the lookups fail.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("calrivex.OpenSTAGE.Common.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティを上書きします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Setting this changes the culture for every later lookup made through this class.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   image ajax_loader_w1 に類似した型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ajax_loader_w1 {
            get {
                // GetObject returns null when the name is not found, and the cast then yields null
                // instead of throwing.
                object obj = ResourceManager.GetObject("ajax_loader_w1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
