/*
 * Adds the Hidden attribute to files or folders and grants a named account a full-control allow
 * rule on them. Every method swallows all exceptions, so a caller never learns whether the change
 * was applied.
 */
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;

namespace calrivex.OpenSTAGE.Common
{
	/// <summary>
	/// アクセス権限を制御するクラス
	/// </summary>
	public class AccessControl
	{
		/// <summary>
		/// ファイルを非表示に指定する
		/// </summary>
		/// <param name="targetFile"></param>
		public static void SetHiddenFile(string targetFile)
		{
			try
			{	// ファイルの属性に非表示を追加する
				FileAttributes fa = File.GetAttributes(targetFile);
				// OR-ing keeps every attribute already set, such as ReadOnly, and only adds
				// Hidden. Calling it again on a hidden file changes nothing.
				File.SetAttributes(targetFile,fa | FileAttributes.Hidden);
				
			}
			catch
			{	// エラーは無視
			}
		}

		/// <summary>
		/// フォルダを非表示に指定する
		/// </summary>
		/// <param name="targetDir"></param>
		public static void SetHiddenDir(string targetDir)
		{
			try
			{
				// フォルダの属性を非表示に設定
				FileAttributes fa = File.GetAttributes(targetDir);
				// File.GetAttributes and File.SetAttributes also accept a folder path. The OR
				// keeps the Directory flag and adds Hidden.
				File.SetAttributes(targetDir,fa | FileAttributes.Hidden);
				
			}
			catch
			{	// エラーは無視
			}
		}

		/// <summary>
		/// ファイルへのアクセス権を設定する
		/// </summary>
		/// <param name="targetFile"></param>
		public static void SetAccessRuleFile(string targetFile,string identitiy)
		{
			try
			{
				// ファイルがなければ処理をしない
				if(!File.Exists(targetFile))
				{
					// A missing file returns silently before any security object is read, so no
					// rule is added.
					return;
				}

				//ファイルのセキュリティに関する情報を取得する
				FileInfo ac_fi = new FileInfo(targetFile);
				FileSecurity fs = ac_fi.GetAccessControl();

				// 指定されたユーザーのアクセス権を追加
				FileSystemAccessRule fsar = new FileSystemAccessRule(identitiy,FileSystemRights.FullControl,AccessControlType.Allow);
				// The rule is only merged into the in-memory ACL here. Nothing reaches the file
				// until SetAccessControl below. An account name that cannot be resolved throws,
				// and the empty catch swallows it.
				fs.AddAccessRule(fsar);

				//ファイルにセキュリティ情報を設定する
				ac_fi.SetAccessControl(fs);
				
			}
			catch
			{
			}
		}

		/// <summary>
		/// フォルダへのアクセス権を設定する
		/// </summary>
		/// <param name="targetDirectory"></param>
		public static void SetAccessRuleDir(string targetDirectory,string identitiy)
		{
			try
			{
				// フォルダがなければ処理をしない
				if(!Directory.Exists(targetDirectory))
				{
					return;
				}

				//フォルダのセキュリティに関する情報を取得する
				DirectoryInfo ac_di = new DirectoryInfo(targetDirectory);
				DirectorySecurity ds = ac_di.GetAccessControl();
				
				// 指定されたユーザーのアクセス権を追加
				FileSystemAccessRule fsar = new FileSystemAccessRule(identitiy, FileSystemRights.FullControl,InheritanceFlags.None,PropagationFlags.None,AccessControlType.Allow);
				// InheritanceFlags.None with PropagationFlags.None makes the rule apply to the
				// folder object alone. Files and subfolders inside it do not inherit full control
				// from this rule.
				ds.AddAccessRule(fsar);
				
				//フォルダにセキュリティ情報を設定する
				ac_di.SetAccessControl(ds);
				
			}
			catch
			{
			}
		}
	}
}
