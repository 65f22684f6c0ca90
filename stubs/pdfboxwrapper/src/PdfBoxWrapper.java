/*
 * pdfboxwrapper stand-in
 * ======================
 * Replacement for the maker's pdfboxwrapper.jar, the Java helper that Com.Ralvirix.Obdavia.Service's PdfService starts as
 *     <app>/jre/bin/java.exe -Xmx1024m -jar "<app>/pdfboxwrapper.jar" #server "<logdir>"
 * It does the real work with Apache PDFBox 2 (Debian's libpdfbox2-java).
 *
 * Protocol (server mode, "#server <logdir>"):
 *   stdin : one line per request, the path of a settings XML file; or "#exit".
 *   stdout: "#return <code>" after each request (0 = success); "#return 0" after "#exit", then the
 *           process ends. End of stdin also ends it. Nothing else is written to stdout; a log goes
 *           to <logdir>/pdfboxwrapper.log when that folder exists or can be made.
 * Without "#server" each argument is taken as a settings path, handled in turn, and the process
 * exits with the code of the last one.
 *
 * Requests (the XML that Com.Ralvirix.Obdavia.Model's Setting classes serialize; the request kind is <option>, or the
 * root element name when <option> is missing):
 *   <PdfBoxWrapperCreateSetting>  option "create"
 *       <inputpdffile>, <resultFile>, <imagedpi> (50 when missing or not positive),
 *       <outputimagefile>: renders page 1 at imagedpi to a PNG at outputimagefile.
 *   <PdfBoxWrapperInserSetting>   option "insert"
 *       <inputpdffile>, <resultFile>, <outputpdffile>,
 *       <insertstringlist><insertstring>TEXT</insertstring></insertstringlist> (repeated),
 *       <fontfile>, <fontname>: writes the strings, one line each, 10 pt, in the top-left corner
 *       (15 mm from the left, 10 mm from the top of the page as displayed, page rotation taken
 *       into account) of every page of a copy of the PDF, saved at outputpdffile. The settings
 *       carry no position, so that place is fixed. The font is the TrueType/OpenType file
 *       fontfile (a .ttc is searched for fontname); when it cannot be loaded, a system font of
 *       that name, then DejaVu Sans, then Helvetica is used. Characters the font has no glyph for
 *       are written as '?' and counted in replacedCharacterCount.
 * Both write the result XML read by Com.Ralvirix.Obdavia.Model's pdfBoxResultParameter to resultFile:
 *   <pdfBoxResultParameter><pdfwidth>21.0</pdfwidth><pdfheight>29.7</pdfheight>
 *     <errorcode>0</errorcode><pagenumber>1</pagenumber>
 *     <replacedCharacterCount>0</replacedCharacterCount></pdfBoxResultParameter>
 * pdfwidth/pdfheight: the first page's crop box as displayed (rotation applied) in centimetres,
 * two decimals. Return/error codes: 0 success, 1 settings file unreadable or unknown option,
 * 2 input PDF unreadable, 3 output could not be written, 9 other error.
 * Paths are used as given; a path that does not resolve is tried again with '\' read as '/'.
 */

import java.awt.image.BufferedImage;
import java.io.BufferedReader;
import java.io.ByteArrayInputStream;
import java.io.File;
import java.io.FileOutputStream;
import java.io.IOException;
import java.io.InputStreamReader;
import java.io.OutputStreamWriter;
import java.io.PrintStream;
import java.io.PrintWriter;
import java.io.StringWriter;
import java.io.Writer;
import java.math.BigDecimal;
import java.math.RoundingMode;
import java.nio.charset.StandardCharsets;
import java.text.SimpleDateFormat;
import java.util.ArrayList;
import java.util.Date;
import java.util.List;
import java.util.Locale;

import javax.imageio.ImageIO;
import javax.xml.parsers.DocumentBuilderFactory;

import org.apache.fontbox.ttf.TrueTypeCollection;
import org.apache.fontbox.ttf.TrueTypeFont;
import org.apache.pdfbox.pdmodel.PDDocument;
import org.apache.pdfbox.pdmodel.PDPage;
import org.apache.pdfbox.pdmodel.PDPageContentStream;
import org.apache.pdfbox.pdmodel.common.PDRectangle;
import org.apache.pdfbox.pdmodel.font.PDFont;
import org.apache.pdfbox.pdmodel.font.PDType0Font;
import org.apache.pdfbox.pdmodel.font.PDType1Font;
import org.apache.pdfbox.rendering.ImageType;
import org.apache.pdfbox.rendering.PDFRenderer;
import org.apache.pdfbox.util.Matrix;
import org.w3c.dom.Document;
import org.w3c.dom.Element;
import org.w3c.dom.Node;
import org.w3c.dom.NodeList;

public final class PdfBoxWrapper {

    static final int OK = 0;
    static final int ERR_SETTINGS = 1;
    static final int ERR_INPUT = 2;
    static final int ERR_OUTPUT = 3;
    static final int ERR_OTHER = 9;

    static final float FONT_SIZE = 10f;
    static final float MM = 72f / 25.4f;
    static final float LEFT = 15 * MM;
    static final float TOP = 10 * MM;
    static final float LINE = FONT_SIZE * 1.3f;

    private static PrintWriter logWriter;

    /** Held so that the level set on them stays (java.util.logging keeps loggers weakly). */
    private static final java.util.logging.Logger[] QUIET = {
            java.util.logging.Logger.getLogger("org.apache.pdfbox"),
            java.util.logging.Logger.getLogger("org.apache.fontbox") };

    /** Carries a return code out of a request. */
    static final class Failure extends Exception {
        final int code;

        Failure(int code, String message, Throwable cause) {
            super(message, cause);
            this.code = code;
        }
    }

    /** Page facts written to the result XML. */
    static final class Info {
        int pages;
        double widthCm;
        double heightCm;
        int replaced;
    }

    public static void main(String[] args) throws IOException {
        System.setProperty("java.awt.headless", "true");
        // PDFBox's own warnings (font fallbacks, font cache) would go to stderr, which the
        // program does not read; only severe ones are let through.
        for (java.util.logging.Logger l : QUIET) l.setLevel(java.util.logging.Level.SEVERE);
        PrintStream out = new PrintStream(System.out, true, "UTF-8");

        if (args.length >= 1 && "#server".equals(args[0])) {
            openLog(args.length >= 2 ? args[1] : null);
            log("started (server), java " + System.getProperty("java.version"));
            BufferedReader in = new BufferedReader(new InputStreamReader(System.in, StandardCharsets.UTF_8));
            String line;
            while ((line = in.readLine()) != null) {
                line = line.trim();
                if (line.startsWith("\uFEFF")) line = line.substring(1);
                if (line.isEmpty()) continue;
                if ("#exit".equals(line)) {
                    log("#exit");
                    out.println("#return 0");
                    out.flush();
                    break;
                }
                int code = handle(line);
                out.println("#return " + code);
                out.flush();
            }
            log("stopped");
            closeLog();
            System.exit(0);
        }

        int code = ERR_SETTINGS;
        for (String arg : args) {
            code = handle(arg);
            out.println("#return " + code);
        }
        closeLog();
        System.exit(code);
    }

    /** Handles one settings file and returns its code; never throws. */
    static int handle(String settingPath) {
        log("request " + settingPath);
        String resultPath = null;
        try {
            Element root;
            try {
                File settingFile = resolve(settingPath);
                DocumentBuilderFactory f = DocumentBuilderFactory.newInstance();
                f.setNamespaceAware(false);
                Document doc = f.newDocumentBuilder().parse(settingFile);
                root = doc.getDocumentElement();
            } catch (Exception e) {
                throw new Failure(ERR_SETTINGS, "settings file unreadable: " + settingPath, e);
            }
            resultPath = text(root, "resultFile");
            String option = text(root, "option");
            if (option == null || option.isEmpty()) {
                String name = root.getTagName();
                option = name.contains("Create") ? "create" : name.contains("Inser") ? "insert" : "";
            }
            option = option.trim().toLowerCase(Locale.ROOT);

            Info info;
            if ("create".equals(option)) {
                info = create(root);
            } else if ("insert".equals(option)) {
                info = insert(root);
            } else {
                throw new Failure(ERR_SETTINGS, "unknown option: " + option, null);
            }
            writeResult(resultPath, OK, info);
            log("done " + option + ": pages=" + info.pages + " size=" + info.widthCm + "x" + info.heightCm
                    + "cm replaced=" + info.replaced);
            return OK;
        } catch (Failure e) {
            logError(e.getMessage(), e.getCause());
            tryWriteError(resultPath, e.code);
            return e.code;
        } catch (Throwable t) {
            logError("unexpected error", t);
            tryWriteError(resultPath, ERR_OTHER);
            return ERR_OTHER;
        }
    }

    /** Thumbnail request: renders page 1 to PNG and reports page count and size. */
    static Info create(Element root) throws Failure {
        String input = required(root, "inputpdffile");
        String image = required(root, "outputimagefile");
        double dpi = 0;
        String dpiText = text(root, "imagedpi");
        if (dpiText != null) {
            try {
                dpi = Double.parseDouble(dpiText.trim());
            } catch (NumberFormatException e) {
                dpi = 0;
            }
        }
        if (!(dpi > 0)) dpi = 50;

        try (PDDocument doc = load(input)) {
            Info info = pageInfo(doc);
            if (info.pages == 0) throw new Failure(ERR_INPUT, "PDF has no pages: " + input, null);
            BufferedImage img;
            try {
                img = new PDFRenderer(doc).renderImageWithDPI(0, (float) dpi, ImageType.RGB);
            } catch (IOException e) {
                throw new Failure(ERR_INPUT, "cannot render page 1 of " + input, e);
            }
            File out = resolveForWrite(image);
            try {
                if (!ImageIO.write(img, "png", out)) throw new IOException("no PNG writer");
            } catch (IOException e) {
                throw new Failure(ERR_OUTPUT, "cannot write " + out, e);
            }
            return info;
        } catch (IOException e) {
            throw new Failure(ERR_INPUT, "cannot close " + input, e);
        }
    }

    /** Insert request: writes the strings into every page of a copy of the PDF. */
    static Info insert(Element root) throws Failure {
        String input = required(root, "inputpdffile");
        String output = required(root, "outputpdffile");
        List<String> strings = new ArrayList<>();
        NodeList items = root.getElementsByTagName("insertstring");
        for (int i = 0; i < items.getLength(); i++) {
            strings.add(items.item(i).getTextContent());
        }
        String fontFile = text(root, "fontfile");
        String fontName = text(root, "fontname");

        try (PDDocument doc = load(input)) {
            Info info = pageInfo(doc);
            if (info.pages == 0) throw new Failure(ERR_INPUT, "PDF has no pages: " + input, null);
            PDFont font = loadFont(doc, fontFile, fontName);

            List<String> lines = new ArrayList<>();
            int replaced = 0;
            for (String s : strings) {
                if (s == null) s = "";
                StringBuilder sb = new StringBuilder();
                int i = 0;
                while (i < s.length()) {
                    int cp = s.codePointAt(i);
                    i += Character.charCount(cp);
                    if (cp == '\r' || cp == '\n' || cp == '\t') cp = ' ';
                    String ch = new String(Character.toChars(cp));
                    if (canEncode(font, ch)) {
                        sb.append(ch);
                    } else {
                        sb.append('?');
                        replaced++;
                    }
                }
                lines.add(sb.toString());
            }
            info.replaced = replaced;

            try {
                for (PDPage page : doc.getPages()) {
                    stamp(doc, page, font, lines);
                }
            } catch (IOException e) {
                throw new Failure(ERR_OTHER, "cannot write text into " + input, e);
            }
            if (doc.isEncrypted()) doc.setAllSecurityToBeRemoved(true);
            File out = resolveForWrite(output);
            try {
                doc.save(out);
            } catch (IOException e) {
                throw new Failure(ERR_OUTPUT, "cannot write " + out, e);
            }
            return info;
        } catch (IOException e) {
            throw new Failure(ERR_INPUT, "cannot close " + input, e);
        }
    }

    /** Writes the lines at the top-left of the page as it is displayed. */
    static void stamp(PDDocument doc, PDPage page, PDFont font, List<String> lines) throws IOException {
        PDRectangle box = page.getCropBox();
        float x0 = box.getLowerLeftX(), y0 = box.getLowerLeftY();
        float w = box.getWidth(), h = box.getHeight();
        int rot = ((page.getRotation() % 360) + 360) % 360;

        try (PDPageContentStream cs = new PDPageContentStream(doc, page, PDPageContentStream.AppendMode.APPEND, true, true)) {
            cs.setNonStrokingColor(0f, 0f, 0f);
            for (int n = 0; n < lines.size(); n++) {
                if (lines.get(n).isEmpty()) continue;
                float dx = LEFT;
                float dy = TOP + FONT_SIZE + n * LINE; // baseline below the displayed top edge
                float ux, uy;
                double angle;
                switch (rot) {
                    case 90:
                        ux = x0 + dy; uy = y0 + dx; angle = Math.PI / 2; break;
                    case 180:
                        ux = x0 + w - dx; uy = y0 + dy; angle = Math.PI; break;
                    case 270:
                        ux = x0 + w - dy; uy = y0 + h - dx; angle = 3 * Math.PI / 2; break;
                    default:
                        ux = x0 + dx; uy = y0 + h - dy; angle = 0; break;
                }
                cs.beginText();
                cs.setFont(font, FONT_SIZE);
                cs.setTextMatrix(Matrix.getRotateInstance(angle, ux, uy));
                cs.showText(lines.get(n));
                cs.endText();
            }
        }
    }

    static boolean canEncode(PDFont font, String ch) {
        try {
            byte[] code = font.encode(ch);
            if (font instanceof PDType0Font) {
                int cp = ch.codePointAt(0);
                PDType0Font type0 = (PDType0Font) font;
                return type0.hasGlyph(type0.readCode(new ByteArrayInputStream(code))) || cp == ' ';
            }
            return true;
        } catch (IllegalArgumentException | IOException e) {
            return false;
        }
    }

    static PDFont loadFont(PDDocument doc, String fontFile, String fontName) {
        List<File> candidates = new ArrayList<>();
        if (fontFile != null && !fontFile.trim().isEmpty()) candidates.add(resolve(fontFile.trim()));
        if (fontName != null && !fontName.trim().isEmpty()) {
            File byName = findSystemFont(fontName.trim());
            if (byName != null) candidates.add(byName);
        }
        candidates.add(new File("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"));
        for (File f : candidates) {
            if (!f.isFile()) continue;
            try {
                PDFont font;
                if (f.getName().toLowerCase(Locale.ROOT).endsWith(".ttc")) {
                    font = loadFromCollection(doc, f, fontName);
                    if (font == null) continue;
                } else {
                    font = PDType0Font.load(doc, f);
                }
                log("font " + f);
                return font;
            } catch (IOException | RuntimeException e) {
                logError("cannot load font " + f, e);
            }
        }
        log("font Helvetica (fallback)");
        return PDType1Font.HELVETICA;
    }

    static PDFont loadFromCollection(PDDocument doc, File f, String fontName) throws IOException {
        TrueTypeCollection ttc = new TrueTypeCollection(f);
        final TrueTypeFont[] found = new TrueTypeFont[1];
        final String want = fontName == null ? "" : fontName.replace(" ", "").toLowerCase(Locale.ROOT);
        ttc.processAllFonts(ttf -> {
            String name = ttf.getName() == null ? "" : ttf.getName().replace(" ", "").toLowerCase(Locale.ROOT);
            if (found[0] == null || (!want.isEmpty() && name.startsWith(want))) found[0] = ttf;
        });
        return found[0] == null ? null : PDType0Font.load(doc, found[0], true);
    }

    /** A .ttf/.otf under the usual font folders whose file name matches the font name. */
    static File findSystemFont(String fontName) {
        String want = fontName.replace(" ", "").toLowerCase(Locale.ROOT);
        String[] roots = { "/usr/share/fonts", "/usr/local/share/fonts",
                System.getProperty("user.home") + "/.fonts", System.getProperty("user.home") + "/.local/share/fonts" };
        for (String r : roots) {
            File hit = findIn(new File(r), want, 0);
            if (hit != null) return hit;
        }
        return null;
    }

    static File findIn(File dir, String want, int depth) {
        File[] files = dir.listFiles();
        if (files == null || depth > 6) return null;
        for (File f : files) {
            String n = f.getName().toLowerCase(Locale.ROOT);
            if (f.isFile() && (n.endsWith(".ttf") || n.endsWith(".otf"))
                    && n.substring(0, n.length() - 4).replace(" ", "").replace("-regular", "").equals(want)) {
                return f;
            }
        }
        for (File f : files) {
            if (f.isDirectory()) {
                File hit = findIn(f, want, depth + 1);
                if (hit != null) return hit;
            }
        }
        return null;
    }

    static PDDocument load(String path) throws Failure {
        File f = resolve(path);
        try {
            return PDDocument.load(f);
        } catch (IOException e) {
            throw new Failure(ERR_INPUT, "cannot read PDF " + f, e);
        }
    }

    static Info pageInfo(PDDocument doc) {
        Info info = new Info();
        info.pages = doc.getNumberOfPages();
        if (info.pages > 0) {
            PDPage p = doc.getPage(0);
            PDRectangle box = p.getCropBox();
            double w = box.getWidth(), h = box.getHeight();
            int rot = ((p.getRotation() % 360) + 360) % 360;
            if (rot == 90 || rot == 270) {
                double t = w; w = h; h = t;
            }
            info.widthCm = cm(w);
            info.heightCm = cm(h);
        }
        return info;
    }

    static double cm(double points) {
        return BigDecimal.valueOf(points / 72.0 * 2.54).setScale(2, RoundingMode.HALF_UP).doubleValue();
    }

    static void writeResult(String resultPath, int code, Info info) throws Failure {
        if (resultPath == null || resultPath.trim().isEmpty()) return;
        File f = resolveForWrite(resultPath.trim());
        StringBuilder sb = new StringBuilder();
        sb.append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
        sb.append("<pdfBoxResultParameter>\n");
        sb.append("  <pdfwidth>").append(num(info == null ? 0 : info.widthCm)).append("</pdfwidth>\n");
        sb.append("  <pdfheight>").append(num(info == null ? 0 : info.heightCm)).append("</pdfheight>\n");
        sb.append("  <errorcode>").append(code).append("</errorcode>\n");
        sb.append("  <pagenumber>").append(info == null ? 0 : info.pages).append("</pagenumber>\n");
        sb.append("  <replacedCharacterCount>").append(info == null ? 0 : info.replaced).append("</replacedCharacterCount>\n");
        sb.append("</pdfBoxResultParameter>\n");
        try (Writer w = new OutputStreamWriter(new FileOutputStream(f), StandardCharsets.UTF_8)) {
            w.write(sb.toString());
        } catch (IOException e) {
            throw new Failure(ERR_OUTPUT, "cannot write result " + f, e);
        }
    }

    static void tryWriteError(String resultPath, int code) {
        try {
            writeResult(resultPath, code, null);
        } catch (Failure e) {
            logError(e.getMessage(), e.getCause());
        }
    }

    static String num(double v) {
        return BigDecimal.valueOf(v).stripTrailingZeros().scale() <= 0
                ? BigDecimal.valueOf(v).setScale(1).toPlainString()
                : BigDecimal.valueOf(v).stripTrailingZeros().toPlainString();
    }

    static String text(Element root, String name) {
        for (Node n = root.getFirstChild(); n != null; n = n.getNextSibling()) {
            if (n.getNodeType() == Node.ELEMENT_NODE && name.equals(n.getNodeName())) {
                return n.getTextContent();
            }
        }
        return null;
    }

    static String required(Element root, String name) throws Failure {
        String v = text(root, name);
        if (v == null || v.trim().isEmpty()) throw new Failure(ERR_SETTINGS, "missing <" + name + ">", null);
        return v.trim();
    }

    /** The file as given, or with backslashes read as '/' when only that form exists. */
    static File resolve(String path) {
        File f = new File(path);
        if (f.exists() || path.indexOf('\\') < 0) return f;
        File alt = new File(path.replace('\\', '/'));
        return alt.exists() ? alt : f;
    }

    /** Output path: backslashes read as '/' when that names a file in an existing folder. */
    static File resolveForWrite(String path) {
        File f = new File(path);
        if (path.indexOf('\\') < 0 || File.separatorChar == '\\') return f;
        File alt = new File(path.replace('\\', '/'));
        File parent = alt.getAbsoluteFile().getParentFile();
        return parent != null && parent.isDirectory() ? alt : f;
    }

    static void openLog(String dir) {
        if (dir == null || dir.trim().isEmpty()) return;
        try {
            File d = resolveForWrite(dir.trim() + File.separator + "x").getParentFile();
            if (!d.isDirectory() && !d.mkdirs()) return;
            logWriter = new PrintWriter(new OutputStreamWriter(
                    new FileOutputStream(new File(d, "pdfboxwrapper.log"), true), StandardCharsets.UTF_8), true);
        } catch (IOException | RuntimeException e) {
            logWriter = null;
        }
    }

    static void closeLog() {
        if (logWriter != null) logWriter.close();
        logWriter = null;
    }

    static synchronized void log(String message) {
        if (logWriter == null) return;
        logWriter.println(new SimpleDateFormat("yyyy-MM-dd HH:mm:ss.SSS").format(new Date()) + " " + message);
    }

    static void logError(String message, Throwable t) {
        if (t == null) {
            log("ERROR " + message);
            return;
        }
        StringWriter sw = new StringWriter();
        t.printStackTrace(new PrintWriter(sw));
        log("ERROR " + message + "\n" + sw);
        if (logWriter == null) System.err.println("pdfboxwrapper: " + message + ": " + t);
    }
}
