#!/usr/bin/python3
# Makes the placeholder timer fonts Fonts/DS-DIGI*.TTF: DejaVu Sans Mono (Debian package
# fonts-dejavu-core/-extra, Bitstream Vera licence, which asks that a modified font be renamed)
# cut down to printable ASCII and renamed to the family "DS-Digital" that the Stopwatch looks up.
# Needs Debian's python3-fonttools. Run from this folder: /usr/bin/python3 make-fonts.py
from fontTools.ttLib import TTFont
from fontTools.subset import Subsetter, Options

SOURCE = "/usr/share/fonts/truetype/dejavu/DejaVuSansMono%s.ttf"
for target, variant, style in [("DS-DIGI.TTF", "", "Regular"), ("DS-DIGIB.TTF", "-Bold", "Bold"),
                               ("DS-DIGII.TTF", "-Oblique", "Italic"), ("DS-DIGIT.TTF", "-BoldOblique", "Bold Italic")]:
    font = TTFont(SOURCE % variant)
    options = Options()
    options.name_IDs = [0, 1, 2, 4, 6]
    subsetter = Subsetter(options)
    subsetter.populate(unicodes=range(0x20, 0x7F))
    subsetter.subset(font)
    names = font["name"]
    for record in list(names.names):
        if record.nameID == 1:
            record.string = "DS-Digital"
        elif record.nameID == 2:
            record.string = style
        elif record.nameID == 4:
            record.string = "DS-Digital " + style if style != "Regular" else "DS-Digital"
        elif record.nameID == 6:
            record.string = "DS-Digital-" + style.replace(" ", "")
    font.save(target)
