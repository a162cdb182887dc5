using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;

using Aspose.Words;

using IdeaBlade.EntityModel;
using DordaDor.SkillCon;

namespace DomainModel
{
  //
  // Manager to handle various document operations.
  //
  public class DocumentManager
  {
    #region Properties ... private data

    private DomainModelEntityManager m_EntityManager;

    #endregion

    #region Properties ... public data

    public DomainModelEntityManager EntityManager
    {
      get
      {
        return m_EntityManager;
      }
    }
    
    #endregion

    #region Initialize

    public DocumentManager(DomainModelEntityManager em)
    {
      m_EntityManager = em;
    }

    #endregion    

    #region Methods ... public 

    //
    // Create a document from the specified file
    // The file specified need not exist on the local system. The location is passed only to gather the metadata about the file.
    // NOTE: Database interactions not handled in this method
    // NOTE: file size and existance check done thrice - twice here and once in Upload function.
    //
    public Document CreateDocument(Guid ownerId, string docName, string docComment, string sourceFileFullPath)
    {
      // An owner may hold only one document with a given name, so a duplicate name is rejected
      // before any file checks run.
      Document doc = Document.GetDocuments(EntityManager).Where(d => d.OwnerId.Equals(ownerId))
                                                         .Where(d => d.Name.Equals(docName))
                                                         .FirstOrDefault();

      if (doc != null)
        throw new ValidationException(string.Format(DomainModel.Resources.ErrorMessages.SE_Document0AlreadyExistsForEntity, docName, ownerId));

      // The file must exist locally and be non-empty here, because its length, name and extension
      // become the stored metadata.
      if (File.Exists(sourceFileFullPath) ==  false)
        throw new ValidationException(string.Format(DomainModel.Resources.ErrorMessages.SE_File0DoesNotAlreadyExists, sourceFileFullPath));

      FileInfo f = new FileInfo(sourceFileFullPath);

      // Check if the imported file is not an empty file.
      long fileSize = f.Length;
      if (fileSize == 0)
        throw new ValidationException(string.Format(DomainModel.Resources.ErrorMessages.SE_FileSizeFor0IsZeroCanotCreate, sourceFileFullPath));


      // ValidateFileSize either returns true or throws, so on a size failure a ValidationException
      // reaches the caller rather than a null document.
      if (ValidateFileSize(EntityManager,fileSize) == true)
      {
        // Only the metadata is recorded here; the bytes are stored later by Upload, which reads
        // the file again from FileFullPath.
        doc = Document.Create(EntityManager, ownerId, docName, f.Name, f.FullName, f.Extension, fileSize, docComment);
      }
      return doc;
    }

    //
    // Upload a document.
    // Complimentary to CreateDocument.
    //
    public void Upload(Document docUpload)
    {
      string individualPath         = docUpload.FileFullPath;

      if (File.Exists(individualPath) == false)
        throw new ValidationException(string.Format(DomainModel.Resources.ErrorMessages.SE_File0NotExists, individualPath));

      FileInfo f = new FileInfo(individualPath);

      // Check if the imported file is not an empty file.
      long fileSize = f.Length;
      if (fileSize == 0)
        throw new ValidationException(string.Format(DomainModel.Resources.ErrorMessages.SE_FileSizeFor0IsZeroCanotCreate, individualPath));

      byte[] fileContent  = null;
      // The whole file is read into memory in one buffer, which ValidateFileSize caps at the
      // configured size in megabytes.
      using (FileStream fs = new FileStream(individualPath, FileMode.Open, FileAccess.Read))
      {
        fileContent       = new byte[fs.Length];
        // The cast to int limits a single read to files under 2 GB, and the return value of Read
        // is not checked.
        fs.Read(fileContent, 0, (int)fs.Length);
      }

      // Save the contents of the imported file into the database
      docUpload.SetContents(fileContent);
    }
    //
    // Retrieve the documents for the owner specified. This function sifts through all the documents in the document table.
    //
    public IList<Document> GetDocuments(Guid ownerId)
    {
      // Inactive documents are filtered out, so a deleted or retired attachment never appears in
      // the owner's list.
      IList<Document> retVal = Document.GetDocuments(EntityManager).Where(d => d.OwnerId.Equals(ownerId))
                                                                   .Where(d => BaseEntity.IsActive(d))
                                                                   .ToList();
      return retVal;
    }
    //
    // Download the document brining it down into the local system.
    // The destination is populated with the data within the document.
    //
    public void Download(Document docDownload, string destinationFileFullPath)
    {
      // An existing destination is never overwritten; the caller must pass a path that does not
      // exist yet.
      if (File.Exists(destinationFileFullPath) == true)
        throw new ValidationException(string.Format(DomainModel.Resources.ErrorMessages.SE_File0AlreadyExists, destinationFileFullPath));

      byte[] fileContent = docDownload.GetContents();
      // When the stored content is empty, no file is created at the destination at all.
      if (fileContent.Length != 0)
      {
        using (BinaryWriter bw = new BinaryWriter(System.IO.File.Open(destinationFileFullPath, FileMode.Create)))
        {
          bw.Write(fileContent);
        }
      }
    }

    //
    // Deletion of the specified document.
    //
    public void DeleteDocument(Document docDelete)
    {
      docDelete.EntityAspect.Delete();
    }
    #endregion

    #region Opening the file in an application appropriate for that file type

    /// <summary>
    /// A handler may change the target path or set it to null or empty, which cancels the open.
    /// </summary>
    public delegate void OpeningDocument(ref string sFileFullPath);       // Open Doc In Client...


    public event OpeningDocument OnOpeningDocument;

    //
    // Open the document in an application appropriate to the file type.
    //
    public void OpenDocument(Document docOpen)
    {

      string destinationDirectory = Path.GetTempPath();
      string destinationFilePath  = Path.Combine(destinationDirectory, Path.GetFileName(docOpen.FileFullPath));

      // With a subscriber, the default target becomes the user's Personal folder instead of the
      // temp folder.
      if(OnOpeningDocument != null)
      {
        destinationDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        destinationFilePath = Path.Combine(destinationDirectory, Path.GetFileName(docOpen.FileFullPath));

        OnOpeningDocument(ref destinationFilePath);
        if (string.IsNullOrEmpty(destinationFilePath))
          return;
      }

      // GetTempFileName creates the file, so it is deleted at once because Download refuses a path
      // that already exists.
      string tempFilePath = Path.GetTempFileName();
      File.Delete(tempFilePath);

      Download(docOpen, tempFilePath);
      try
      {
        // The copy overwrites the destination, so reopening a document replaces the earlier local
        // copy.
        File.Copy(tempFilePath, destinationFilePath, true);
      }
      finally
      {
        // Cleanup failures are swallowed so that a locked temp file does not stop the document
        // from opening.
        try
        {
          if (File.Exists(tempFilePath))
            File.Delete(tempFilePath);
        }
        catch
        {
        }
      }

      // Starting the file path directly lets the shell pick the application registered for the
      // file extension.
      Process p = new Process();
      p.StartInfo.FileName = destinationFilePath;
      p.Start();
    }

    #endregion

    //
    // Validate whether the file size is within our strict criteria.
    // NOTE: Done thrice now - the same function is called from create document, upload document functions and here.
    //
    public static bool ValidateFileSize(IdeaBlade.EntityModel.EntityManager em, Int64 fileSize)
    {
      SysConfig maxFileSize = SysConfig.GetMaxAttachedFileSizeInMBConfig(em);
      if (maxFileSize == null)
        throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_MaxAttachedFileSizeInMBConfigParamNotDefined);

      // The configured value is in megabytes; for example, "5" allows 5 * 1024 * 1024 = 5,242,880
      // bytes. A value that is not a number makes Parse throw.
      double maxFileSizeInBytes = Double.Parse(maxFileSize.Value);

      // include a check of the file size.
      if (fileSize > (maxFileSizeInBytes * Convert.ToInt64(Math.Pow(2, 10)) * Convert.ToInt64(Math.Pow(2, 10))))
        throw new ValidationException(string.Format(DomainModel.Resources.ErrorMessages.SE_FileSizeExceedsTheLimitSetInSystemConfiguration, maxFileSize.Value));

      return true;
    }

    //
    // Find occurances of a certain search string and extract the context having atmost lengthBefore and lengthAfter the occurance.
    //
    public IList<String> FindString(Document doc, string searchStr, int lengthBefore, int lengthAfter)
    {
      IList<String> found = new List<string>();

      if (doc.IsNullEntity())
        throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_DataError);

      byte[] buf1 = doc.GetContents();
      if (buf1 == null || buf1.Length == 0)
        return found;

      Aspose.Words.Document doc2 = new Aspose.Words.Document(new MemoryStream(buf1));
      if (doc2 == null)
        throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_DataError);

      string docData = doc2.Range.Text;
      // Splitting on the lower-cased search string gives one more section than there are matches,
      // so N matches yield N+1 sections.
      string[] docSections = docData.ToLower().Split(new string[] { searchStr.ToLower() }, System.StringSplitOptions.None);

      // A single section means no match was found, and an empty list is returned.
      if (docSections.Count() <= 1)
        return found;

      for (int indx = 0; indx < docSections.Count() -1; indx ++)
      {
        // One character just before the match is skipped. With lengthBefore 10 and a 5-character
        // section, 4 characters are taken, starting at index 0.
        int actualLengthBefore = Math.Min(lengthBefore, docSections[indx].Length - 1);
        int actualLengthAfter = Math.Min(lengthAfter, docSections[indx + 1].Length);

        // The context is lower-cased but the search string keeps the caller's casing. For "Foo" in
        // "a foo b", the result is "a   Foo  b".
        found.Add(string.Format("{0} {1} {2}",
                                actualLengthBefore > 0 ? docSections[indx].Substring(docSections[indx].Length - 1 - actualLengthBefore, actualLengthBefore) : string.Empty,
                                searchStr,
                                actualLengthAfter > 0 ? docSections[indx + 1].Substring(0, actualLengthAfter) : string.Empty));
      }

      return found;
    }
  }
}
