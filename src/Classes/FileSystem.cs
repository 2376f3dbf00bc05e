/*
 * Projeto: TorteVik_Classes_v2
 * 
 * Ficheiro: FileSystem.cs 
 * 
 * Descrição: Serve para fazer operações sobre o ficheiro.
 *      
 */

using TorteVik.CUBAApplicationWS;
using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TorteVik.Classes
{
    /// <summary>
    /// Class of methods to validate/execute actions on the local files directory used by the service.
    /// </summary>
    public class FileSystem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FileSystem() { }

        /// <summary>
        /// Remove o ficheiro do direcório passado nos parametros
        /// </summary>
        /// <param name="Path">Caminho para o ficheiro a remover.</param>
        /// <param name="FileName">Nome do ficheiro a remover.</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string - Completed - Finished Execution.</description>
        /// </item>
        /// <item>
        ///     <description> string - File does not exist - When the file does not exist.</description>
        /// </item>
        /// </list>
        /// </returns>
        public string RemoveFile(string Path, string FileName)
        {

            // Path and FileName are joined with no separator, so Path must already end in a
            // backslash or FileName must start with one; a miss checks a different file and
            // returns "File does not exist".
            if (File.Exists(Path + FileName))
            {
                // Unlike MoveFile, this has no catch, so a locked or read-only file makes
                // File.Delete throw to the caller instead of being logged.
                File.Delete(Path + FileName);
            }
            else
            {
                return "File does not exist";
            }

            return "Completed";
        }

        /// <summary>
        /// Remove o Diretorio apontado pelo caminho físico que é passado como argumento para a função.
        /// </summary>
        /// <param name="folderPath">Caminho do diretorio a remover.</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string - Completed - Finished Execution.</description>
        /// </item>
        /// <item>
        ///     <description> string - Folder does not exist - When the file does not exist.</description>
        /// </item>
        /// </list>
        /// </returns>
        public string RemoveFolder(string folderPath)
        {
            // Only the existence of the folder is checked; the delete that follows uses the
            // non-recursive overload, so a folder that still holds files or subfolders makes it
            // throw an IOException, which reaches the caller because this method has no catch.
            if (Directory.Exists(folderPath))
            {
                Directory.Delete(folderPath);
            }
            else
            {
                return "Folder does not exist";
            }

            return "Completed";
        }

        /// <summary>
        /// Remove o ficheiro do direcório passado nos parametros
        /// </summary>
        /// <param name="FullPath">Caminho completo do ficheiro a ser removido.</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string - Completed - Finished Execution.</description>
        /// </item>
        /// <item>
        ///     <description> string - File does not exist - When the file does not exist.</description>
        /// </item>
        /// </list>
        /// </returns>
        public string RemoveFile(string FullPath)
        {
            if (File.Exists(FullPath))
            {
                File.Delete(FullPath);
            }
            else
            {
                return "File does not exist";
            }
            return "Completed";
        }

        /// <summary>
        /// Move o ficheiro de um local para outro da estrutura de diretorios do ficheiro XML.
        /// </summary>
        /// <param name="Path">Path origem do ficheiro</param>
        /// <param name="FileName">Nome do ficheiro a mover</param>
        /// <param name="DestinationDirectory">Caminho de destino do ficheiro</param>
        public void MoveFile(string Path, string FileName, string DestinationDirectory)
        {
            try
            {

                // The destination is created first so that File.Move cannot fail for a missing
                // folder; this runs even when the source file does not exist, so an empty folder
                // may be left behind.
                DirectoryStructure(DestinationDirectory);

                // Unlike RemoveFile, this overload inserts the separator itself (Path.Combine, so
                // the platform's own, and none is doubled when a folder already ends in one).
                if (File.Exists(System.IO.Path.Combine(Path, FileName)))
                {
                    // File.Move on .NET Framework 4.5 throws if the target exists, so an existing
                    // destination file is deleted first; the move then overwrites in effect, and a
                    // failure between the two steps leaves neither copy at the destination.
                    if (File.Exists(System.IO.Path.Combine(DestinationDirectory, FileName)))
                    {
                        File.Delete(System.IO.Path.Combine(DestinationDirectory, FileName));
                        File.Move(System.IO.Path.Combine(Path, FileName), System.IO.Path.Combine(DestinationDirectory, FileName));
                    }
                    else
                    {
                        File.Move(System.IO.Path.Combine(Path, FileName), System.IO.Path.Combine(DestinationDirectory, FileName));
                    }
                }

            }
            catch (Exception ex)
            {
                // The local XML log is written before the web service call, so a failure of the
                // remote call can never stop the local record.
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error " + Path, "Error catched in the specific method." + ex.Message);

                // The remote report is best effort: its own failures are swallowed so that error
                // logging never throws out of a file operation.
                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    // TLS 1.2 is forced process-wide before each call, which also affects every
                    // other HTTPS connection made later by the process.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The full exception type, message and stack trace go to the service, while
                    // the local log above keeps only the message.
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Move o ficheiro de um local para outro da estrutura de diretorios do ficheiro XML.
        /// </summary>
        /// <param name="FullSourcePath">Caminho completo do ficheiro origem</param>
        /// <param name="DestinationPath">Caminho completo para o ficheiro destino</param>     
        public void MoveFile(string FullSourcePath, string DestinationPath)
        {
            try
            {
                // A missing source is silently ignored, and unlike the three-argument overload an
                // existing destination is not removed, so File.Move throws and the error is only
                // logged.
                if (File.Exists(FullSourcePath))
                {
                    File.Move(FullSourcePath, DestinationPath);     
                }            

            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error " + FullSourcePath, "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Devolve Directórios dentro do Path indicado com o Prefixo indicado
        /// </summary>
        /// <param name="Path">Path onde procurar os directórios</param>
        /// <param name="DirectoryPrefix">Prefixo dos directórios</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> DirectoryInfo[] -  Array de Diretorios dentro do Path indicado</description>
        /// </item>
        /// </list>
        /// </returns>
        public DirectoryInfo[] GetDirectories(string Path, string DirectoryPrefix)
        {
            //Creates an object which contains info about the directory passed as argument.
            DirectoryInfo objectDir = new DirectoryInfo(Path);

            //Return directories within that directory.
            return objectDir.GetDirectories(DirectoryPrefix + "*");
        }

        /// <summary>
        /// Devolve array de FilesObject do Path/Directory indicado com o Prefixo indicado
        /// </summary>
        /// <param name="Path">Path onde procurar os ficheiros</param>
        /// <param name="Directory">Directório onde procurar os ficheiros</param> 
        /// <param name="DirectoryPrefix">Prefixo do Directório onde procurar os ficheiros</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> Array -  Array de objetos do tipo FileObject com o nome do diretório e o nome do ficheiro em cada objeto</description>
        /// </item>
        /// </list>
        /// </returns>
        public ArrayList GetFiles(string Path, string Directory, string DirectoryPrefix)
        {
            //Retira array de directorios 
            DirectoryInfo[] directories = GetDirectories(Path, DirectoryPrefix);
            //Array de ficheiros existentes na estrutura
            ArrayList files = new ArrayList();

            // Any exception stops the scan, but the files already collected are still returned, so
            // a partial list looks the same to the caller as a complete one.
            try
            {
                for (int i = 0; i < directories.Length; i++)
                {
                    //Path de estrutura de directorios
                    string PathCompleto = directories[i].FullName + Directory;

                    if (System.IO.Directory.Exists(PathCompleto))
                    {
                        //Retira ficheiros do path
                        string[] FilesInDir = System.IO.Directory.GetFiles(PathCompleto);
                        foreach (string lineFile in FilesInDir)
                        {
                            // The directory prefix is stripped and the leading separator removed,
                            // e.g. "C:\\Work\\A1\\Out\\f.xml" becomes "f.xml"; Replace removes
                            // every occurrence, so a name containing the folder text loses that
                            // part too.
                            files.Add(new FileObject(PathCompleto, lineFile.Replace(PathCompleto, "").Remove(0, 1)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }

            return files;

        }

        /// <summary>
        /// Devolve Array de FilesObject do Path indicado
        /// </summary>
        /// <param name="Path">Path onde procurar os ficheiros</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> Array -  Array de objetos do tipo FileObject com o nome do diretório e o nome do ficheiro em cada objeto</description>
        /// </item>
        /// </list>
        /// </returns>
        public ArrayList GetFiles(string Path)
        {
            ArrayList files = new ArrayList();

            try
            {
                // A missing folder yields an empty list rather than an error.
                if (Directory.Exists(Path))
                {
                    //Retira ficheiros do path
                    string[] FilesInDir = Directory.GetFiles(Path);
                    foreach (string lineFile in FilesInDir)
                    {
                        // Remove(0, 1) assumes Path has no trailing backslash; with one, the first
                        // character of the file name is cut instead.
                        files.Add(new FileObject(Path, lineFile.Replace(Path, "").Remove(0, 1)));
                    }
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            return files;

        }

        /// <summary>
        /// Devolve Array de FilesObject do Path indicado que coincidam com a extensão passada no parâmetro FileExtension
        /// </summary>
        /// <param name="Path">Path onde procurar os ficheiros</param>
        /// <param name="FileExtension">Extensão com que os ficheiros devem coincidir, ".txt", ".xml", ".doc", ".docx"</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> Array -  Array de objetos do tipo FileObject com o nome do diretório e o nome do ficheiro em cada objeto que tenham em comum a extensão</description>
        /// </item>
        /// </list>
        /// </returns>
        public ArrayList GetFiles(string Path, string FileExtension)
        {
            ArrayList files = new ArrayList();

            try
            {
                if (Directory.Exists(Path))
                {
                    //Retira ficheiros do path
                    string[] FilesInDir = Directory.GetFiles(Path);
                    foreach (string lineFile in FilesInDir)
                    {
                        // Coloca os ficheiros da dir dentro de um objecto file.
                        FileObject currentFile = new FileObject(Path, lineFile.Replace(Path, ""));
                        // The extension comparison is an exact, case-sensitive string match, so
                        // ".XML" does not match ".xml".
                        if (currentFile.FileExtension == FileExtension)
                            files.Add(currentFile);
                    }
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }

            return files;
        }

        /// <summary>
        /// Devolve Array de FilesObject do Path indicado que coincidam com a extensão passada no parâmetro FileExtension e que contenham no seu texto o texto do parâmetro ContainingText.
        /// </summary>
        /// <param name="Path">Path onde procurar os ficheiros</param>
        /// <param name="FileExtension">Extensão com que os ficheiros devem coincidir, ".txt", ".xml", ".doc", ".docx"</param>
        /// <param name="ContainingText">Texto que deve estar contido dentro do ficheiro</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> Array -  Array de objetos do tipo FileObject com o nome do diretório e o nome do ficheiro em cada objeto que tenham em comum a extensão e o texto.</description>
        /// </item>
        /// </list>
        /// </returns>
        public ArrayList GetFiles(string Path, string FileExtension, object ContainingText)
        {
            ArrayList files = new ArrayList();
            try
            {
                if (Directory.Exists(Path))
                {
                    //Retira ficheiros do path
                    string[] FilesInDir = Directory.GetFiles(Path);
                    foreach (string lineFile in FilesInDir)
                    {
                        // The name is built with Remove(0, 1) here, so the file text is read
                        // through the path produced by FileObject.ToString().
                        FileObject currentFile = new FileObject(Path, lineFile.Replace(Path, "").Remove(0, 1));
                        if (currentFile.FileExtension == FileExtension)
                        {
                            // Filtro para obter ficheiros que tenham o texto contido dentro do ficheiro.
                            if (FileToString(currentFile.ToString()).IndexOf(ContainingText.ToString(), 0) > -1)
                            {
                                files.Add(currentFile);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }

            return files;
        }

        /// <summary>
        /// Devolve Array de paths do ficheiros indicado com o Prefixo indicado
        /// </summary>
        /// <param name="Path">Path onde procurar os ficheiros</param>
        /// <param name="Directory">Directório onde procurar os ficheiros</param>
        /// <param name="DirectoryPrefix">Prefixo do Directório onde procurar os ficheiros</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> Array -  Array com os paths completos de cada ficheiro</description>
        /// </item>
        /// </list>
        /// </returns>
        public ArrayList GetFilesNames(string Path, string Directory, string DirectoryPrefix)
        {
            ArrayList files = new ArrayList();

            try
            {
                //Retira array de directorios
                DirectoryInfo[] directories = GetDirectories(Path, DirectoryPrefix);
                // Files are appended in directory order, then in the order Directory.GetFiles
                // returns them, which is not guaranteed to be sorted.
                for (int i = 0; i < directories.Length; i++)
                {
                    //Path de estrutura de directorios
                    string PathCompleto = directories[i].FullName + Directory;

                    //Retira ficheiros do path
                    if (System.IO.Directory.Exists(PathCompleto))
                    {
                        string[] FilesInFolder = System.IO.Directory.GetFiles(PathCompleto);
                        foreach (string lineFile in FilesInFolder)
                        {
                            //Adiciona path do ficheiro a array
                            files.Add(lineFile);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }

            return files;
        }

        /// <summary>
        /// Cria a estrutura de pastas definida por Path
        /// </summary>
        /// <param name="Path">Path para a estrutura</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string -  Path para a estrutura de pastas criada</description>
        /// </item>
        /// </list>
        /// </returns>
        public string DirectoryStructure(string Path)
        {
            // CreateDirectory also builds any missing parent folders and does nothing if the
            // folder exists, so the check only skips a redundant call.
            if (!(Directory.Exists(Path)))
            {
                Directory.CreateDirectory(Path);
            }

            return Path;
        }

        /// <summary>
        /// Recebe uma string com o valor pretendido e cria um ficheiro com o nome indicado no parâmetro FileName, no Path indicado.
        /// </summary>
        /// <param name="Value">Valor em forma de string para criar o ficheiro.</param>
        /// <param name="Path">Path para a estrutura</param>
        /// <param name="FileName">Nome do ficheiro a ser criado</param>
        public void StringToFile(string Value, string Path, string FileName)
        {
            // The stream is opened outside the try, so a bad path or a denied access throws to the
            // caller without being logged; FileMode.Create truncates any existing file.
            FileStream fs = new FileStream(Path + FileName, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            try
            {
                sw.Write(Value);
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                // Flush and Close sit in finally so the file is closed even after a failed write,
                // and the written text is saved before the handle is released.
                sw.Flush();
                sw.Close();
                sw = null;
            }
        }


        /// <summary>
        /// Lê o ficheiro indicado e devolve o seu conteúdo.
        /// </summary>
        /// <param name="Path">Path onde esta localizado o ficheiro a procurar</param>
        /// <param name="FileName">Nome do ficheiro</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string -  Conteúdo do ficheiro </description>
        /// </item>
        /// </list>
        /// </returns>
        public String FileToString(string Path, string FileName)
        {
            //Open and read the file
            StreamReader sr = new StreamReader(Path + FileName);
            String resultString = "";
            try
            {
                resultString = sr.ReadToEnd();
                sr.Close();
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                sr.Close();
                sr = null;
            }

            // After a read error an empty string is returned, which the caller cannot tell apart
            // from an empty file.
            return resultString;
        }

        /// <summary>
        /// Lê o ficheiro indicado e devolve o seu conteúdo.
        /// </summary>
        /// <param name="FullPath">Path completo onde esta localizado o ficheiro a procurar</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string -  Conteúdo do ficheiro </description>
        /// </item>
        /// </list>
        /// </returns>
        public String FileToString(string FullPath)
        {
            //Open and read the file
            StreamReader sr = new StreamReader(FullPath);
            String resultString = "";
            try
            {
                resultString = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                sr.Close();
                sr = null;
            }

            return resultString;
        }

        /// <summary>
        /// Recebe o nome do ficheiro e devolve uma string com o conteúdo do ficheiro XML.
        /// </summary>
        /// <param name="Path">Path onde esta localizado o ficheiro a procurar</param>
        /// <param name="FileName">Nome do ficheiro</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string -  Bloco XML </description>
        /// </item>
        /// </list>
        /// </returns>
        public String XMLFileToString(string Path, string FileName)
        {
            //Open and read the file
            StreamReader sr = new StreamReader(Path + FileName);
            String resultString = "";
            try
            {
                resultString = sr.ReadToEnd();
                sr.Close();
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                sr.Close();
                sr = null;
            }

            return resultString;
        }

        /// <summary>
        /// Recebe o caminho completo do ficheiro e devolve uma string com o conteúdo do ficheiro XML.
        /// </summary>
        /// <param name="FullPath">Path completo onde esta localizado o ficheiro a procurar</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string -  Bloco XML </description>
        /// </item>
        /// </list>
        /// </returns>
        public String XMLFileToString(string FullPath)
        {
            //Open and read the file
            StreamReader sr = new StreamReader(FullPath);
            String resultString = "";
            try
            {
                resultString = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            finally
            {
                sr.Close();
                sr = null;
            }

            return resultString;
        }

        /// <summary>
        /// Esta função verifica que o ficheiro existe no diretório indicado
        /// </summary>
        /// <param name="FullPath">Path completo do ficheiro a verificar a existência</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> bool -  true caso exista no path indicado, false caso não exista</description>
        /// </item>
        /// </list>
        /// </returns>
        public bool FileExists(string FullPath)
        {
            // File.Exists returns false instead of throwing for bad or inaccessible paths, so the
            // catch blocks below are reached only rarely.
            var exists = false;

            try
            {
                exists = File.Exists(FullPath);
            }
            catch (FileNotFoundException ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }

            return exists;
        }

        /// <summary>
        /// Recebe uma array de bytes e coloca em forma de ficheiro no diretório Path com o nome do ficheiro passado no parâmetro FileName
        /// </summary>
        /// <param name="Path">Path onde será criado o ficheiro.</param>
        /// <param name="FileName">Nome do Ficheiro.</param>
        /// <param name="Bytes">Conteúdo a colocar no ficheiro.</param>
        public void ByteArrayToFile(string Path, string FileName, Byte[] Bytes)
        {
            // The file is created or truncated before writing; if Write throws, the stream is not
            // closed in this method and the file can stay locked.
            FileStream fs = new FileStream(Path + FileName, FileMode.Create, FileAccess.Write);
            try
            {
                // A null Bytes array throws here and is only logged, leaving an empty file behind.
                fs.Write(Bytes, 0, Bytes.Length);
                fs.Close();
            }
            catch (Exception ex)
            {
                AddErrorLog(GetConfig(Classes.LocalFolders.errorLogPath.ToString()) + GetConfig(XMLFileNames.errorLogFile.ToString()), GetCurrentMethod(), "Internal Error", "Error catched in the specific method." + ex.Message);

                try
                {
                    ApplicationServicesSoapClient ws = new ApplicationServicesSoapClient();
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ws.AddErrorLog(GlobalVariables.userAccount, GlobalVariables.userAccountPWD, "", "Error catched in the specific method." + ex.GetType().ToString() + " - " + ex.Message + " - " + ex.StackTrace, ("CUBA Desktop Client - " + String.Format("Version {0}", AssemblyVersion)), GetCurrentMethod(), GlobalVariables.servKey);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Método que cria um nome de um ficheiro formado pelo número do ficheiro, a data de criação e extensão passada como parâmetro.
        /// </summary>
        /// <param name="fileName">Nome do ficheiro a criar</param>
        /// <param name="clientNumber">Número do cliente</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string -  Nome do ficheiro</description>
        /// </item>
        /// </list>
        /// </returns>
        public string CreateFileName(string fileName, string clientNumber)
        {
            //Coloca a data
            DateTime DateTimeNow = DateTime.Now;

            //Cria o nome do ficheiro file + tipo de file.
            return @"\" + new Classes.DateTimeObject(DateTimeNow, "yyyymmddhhmmssmmm").ToString() + "_Processed~" + clientNumber + "_" + new Classes.DateTimeObject(DateTimeNow, "yymmddhms").ToString() + fileName + GetConfig(FileExtensions.xmlFiles.ToString());
        }

        #region FilesErrorLog

        /// <summary>
        /// Returns the Key value passed as argument in the config file
        /// </summary>
        /// <param name="key">Key value.</param>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string - Value associated with the key passed as argument.</description>
        /// </item>
        /// </list>
        /// </returns>
        private string GetConfig(string key)
        {
            try
            {
                // A missing key gives null, and concatenating null adds nothing, so a missing log
                // path makes the log file path relative to the working folder.
                return ConfigurationManager.AppSettings[key];
            }
            catch (ConfigurationException ex)
            {
                // The Catch Statement Will Re-Throw The Exception
                // With The Help Of the Throw Statement
                throw ex;
            }
        }

        /// <summary>
        /// Funcão que verifica o ficheiro xml de logs caso não exista cria uma estrutura em xml para guardar logs de erros, caso exista apenas añade ao ficheiro.
        /// </summary>
        /// <param name="fileName">Nome do ficheiro de log que vai ser usado para guardar logs de erros (XMLFilesError.xml)</param>
        /// <param name="fileNameValue">Nome do ficheiro que provocou o erro</param>
        /// <param name="xmlType">Tipo do ficheiro (TDO/TDP)</param>
        /// <param name="errorDescription">Descrição do erro que provocou o erro.</param>
        public void AddErrorLog(string fileName, string fileNameValue, string xmlType, string errorDescription)
        {
            // CREATES OBJECTS USED TO SET TAGS
            XmlDocument doc = new XmlDocument();
            XmlNode node = null;
            XmlElement ele = null;

            // TRY TO OPEN AN EXISTING FILE IF IT EXISTS
            // FIRST TRY CATCH IS TO CATCH ANY ERRORS WITH OPENING THE FILE OR FILE NOT EXISTING YET
            // EXISTING ELEMENTS ARE USED
            try
            {
                // A new log file gets only a declaration and the root element, then is reloaded
                // below, so both branches append through the same code.
                if (!(File.Exists(fileName)))
                {
                    XmlDeclaration Dec1 = doc.CreateXmlDeclaration("1.0", null, null);
                    doc.AppendChild(Dec1);

                    XmlElement FirstTag = doc.CreateElement("ErrorXMLFiles");
                    doc.AppendChild(FirstTag);

                    doc.Save(fileName);
                }

                doc.Load(fileName);
                node = doc.SelectSingleNode("/ErrorXMLFiles");

                // If the file exists but has a different root, nothing is appended and no error is
                // raised.
                if (node != null)
                {
                    // SETS ROOT FIRST CHILD TO A NEW ELEMENT
                    ele = doc.CreateElement("ErrorFile");
                    ele.SetAttribute("FileName", fileNameValue);
                    ele.SetAttribute("ErrorDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    ele.SetAttribute("Description", errorDescription);
                    ele.SetAttribute("FileType", xmlType);
                    ele.SetAttribute("Deleted", "false");
                    ele.SetAttribute("UserAccount", GlobalVariables.userAccount);
                    // Appending the same element twice only moves it, so each call adds exactly
                    // one ErrorFile entry.
                    node.AppendChild(ele);
                    node.AppendChild(ele);

                    doc.Save(fileName);
                }
            }
            catch (XmlException)
            {

            }
            catch (Exception)
            {

            }

            finally
            {
                if (!(doc == null)) { doc = null; }
            }
        }
        #endregion


        /// <summary>
        /// Recebe o nome completo do método chamador.
        /// </summary>
        /// <returns>
        /// <list type=“bullet”>
        /// <item>
        ///     <description> string  -  Nome completo do método chamador</description>
        /// </item>
        /// </list>
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCurrentMethod()
        {
            StackTrace st = new StackTrace();
            // Frame 1 is the caller; NoInlining on this method keeps its own frame at index 0 so
            // the caller stays at index 1.
            StackFrame sf = st.GetFrame(1);

            return sf.GetMethod().ToString();
        }


        /// <summary>
        /// Devolve a versão do Assembly em que este programa corre.
        /// </summary>
        private string AssemblyVersion
        {
            // This reports the version of the assembly that holds this class, which is the one
            // sent with every remote error report.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

    }
}
